/*
 * Carries the login settings for one SQL instance, extending the base credentials with an instance
 * name and two authentication flags. Equality and hashing both combine the base values with the
 * instance name and the Windows authentication flag.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System;
  using global::System.Runtime.Serialization;

  [Serializable]
  [KnownType(typeof(VirtualInstanceCredentials))]
  [DataContract(Name = "instanceCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstanceCredentials : BaseCredentials
  {
    [DataMember(Name = "instanceName")]
    public string InstanceName { get; set; }

    [DataMember(Name = "useWindowsAuthentication")]
    public bool UseWindowsAuthentication { get; set; }

    [DataMember(Name = "useDefaultCredentials")]
    public bool UseDefaultCredentials { get; set; }

    public InstanceCredentials()
    {
    }

    public InstanceCredentials(BaseCredentials baseCredentials, string instanceName, bool useWindowsAuthentication, bool useDefaultCredentials)
      : base(baseCredentials, true)
    {
      this.InstanceName = instanceName;
      this.UseWindowsAuthentication = useWindowsAuthentication;
      this.UseDefaultCredentials = useDefaultCredentials;
    }

    public override bool Equals(object obj)
    {
      var instanceCredentials = obj as InstanceCredentials;

      if (instanceCredentials == null)
      {
        return false;
      }

      // UseDefaultCredentials is not compared, so credentials that differ only in that flag are
      // equal. The hash below also leaves it out, which keeps the hashes of equal objects equal.
      return base.Equals(instanceCredentials)
             && object.Equals(this.InstanceName, instanceCredentials.InstanceName)
             && this.UseWindowsAuthentication.Equals(instanceCredentials.UseWindowsAuthentication);
    }

    public override int GetHashCode()
    {
      // A null instance name contributes 0 instead of being hashed.
      return base.GetHashCode()
             ^ (this.InstanceName != null
                  ? this.InstanceName.GetHashCode()
                  : 0)
             ^ this.UseWindowsAuthentication.GetHashCode();
    }
  }
}
