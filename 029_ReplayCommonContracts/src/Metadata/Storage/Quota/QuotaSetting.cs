namespace Replay.Common.Contracts.Metadata.Storage.Quota
{
    using global::System;
    using global::System.Runtime.Serialization;

    /// <summary>
    /// Marked both Serializable and DataContract, so binary and contract serializers can both
    /// handle it.
    /// </summary>
    [Serializable]
    [DataContract(Name = "quotaSetting", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class QuotaSetting
  {
    /// <summary>
    /// Gets or sets the caption.
    /// </summary>
    [DataMember(Name = "caption", Order = 1)]
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets the limit.
    /// </summary>
    [DataMember(Name = "defaultLimit", Order = 2)]
    public long DefaultLimit { get; set; }

    /// <summary>
    /// Gets or sets the warning limit.
    /// </summary>
    [DataMember(Name = "defaultWarningLimit", Order = 3)]
    public long DefaultWarningLimit { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    [DataMember(Name = "description", Order = 4)]
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether notifies the user when 100 percent usage of quota is exceeded.
    /// </summary>
    [DataMember(Name = "exceededNotification", Order = 5)]
    public bool ExceededNotification { get; set; }

    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    [DataMember(Name = "settingId", Order = 6)]
    public string SettingId { get; set; }

    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    [DataMember(Name = "state", Order = 7)]
    public QuotaState State { get; set; }

    /// <summary>
    /// Gets or sets the path of the volume, that the setting is applied on.
    /// </summary>
    [DataMember(Name = "volumePath", Order = 8)]
    public string VolumePath { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether notifies the user when the warning limit is exceeded
    /// </summary>
    [DataMember(Name = "warningExceededNotification", Order = 9)]
    public bool WarningExceededNotification { get; set; }

    /// <summary>
    /// The hash uses only VolumePath; captions, limits and flags do not affect it.
    /// </summary>
    public override int GetHashCode()
    {
      return this.VolumePath == null ? 0 : this.VolumePath.GetHashCode();
    }
  }
}
