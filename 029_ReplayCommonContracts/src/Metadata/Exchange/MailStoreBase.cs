/*
 * Data contract for an Exchange mail store: database, log and system paths with their volumes and
 * display forms, names, object GUID, type, DAG name, recovery and owner flags, and check
 * timestamps. The == operator, Equals, != and GetHashCode all rest on the same five strings, and
 * the copy constructor lets MailStore and other derived types be built from an existing store.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "mailStoreBase", Namespace = "http://recovery.example/management/api/2010/05")]
  public class MailStoreBase
  {
    public MailStoreBase()
    { }

    /// <summary>
    /// Copies every member except LastChecksumCheckTimestamp and LastMountabilityCheckTimestamp,
    /// which stay at default(DateTime). rhs must not be null, or the first read throws.
    /// </summary>
    public MailStoreBase(MailStoreBase rhs)
    {
      ExchangeDatabasePath = rhs.ExchangeDatabasePath;
      LogFilePath = rhs.LogFilePath;
      SystemPath = rhs.SystemPath;
      Name = rhs.Name;
      ObjectGuid = rhs.ObjectGuid;
      MailStoreType = rhs.MailStoreType;
      IsRecoveryDatabase = rhs.IsRecoveryDatabase;
      IsOwner = rhs.IsOwner;
      LogPrefix = rhs.LogPrefix;
      CommonName = rhs.CommonName;
      DistinguishedName = rhs.DistinguishedName;
      DagName = rhs.DagName;
      ExchangeDatabaseVolume = rhs.ExchangeDatabaseVolume;
      LogVolume = rhs.LogVolume;
      SystemVolume = rhs.SystemVolume;
      DisplayExchangeDatabasePath = rhs.DisplayExchangeDatabasePath;
      DisplayLogFilePath = rhs.DisplayLogFilePath;
      DisplaySystemPath = rhs.DisplaySystemPath;
    }

    [DataMember(Name = "exchangeDatabasePath", Order = 1)]
    public string ExchangeDatabasePath { get; set; }

    [DataMember(Name = "logFilePath", Order = 2)]
    public string LogFilePath { get; set; }

    [DataMember(Name = "systemPath", Order = 3)]
    public string SystemPath { get; set; }

    [DataMember(Name = "name", Order = 4)]
    public string Name { get; set; }

    [DataMember(Name = "objectGuid", Order = 5)]
    public Guid ObjectGuid { get; set; }

    [DataMember(Name = "mailStoreType", Order = 6)]
    public MailStoreType MailStoreType { get; set; }

    /// <summary>
    /// IsRecoveryDatabase and IsOwner are serialized but play no part in equality, so two stores
    /// that differ only in these flags compare equal.
    /// </summary>
    [DataMember(Name = "isRecoveryDatabase", Order = 7)]
    public bool IsRecoveryDatabase { get; set; }

    [DataMember(Name = "isOwner", Order = 8)]
    public bool IsOwner { get; set; }

    [DataMember(Name = "logPrefix", Order = 9)]
    public string LogPrefix { get; set; }

    [DataMember(Name = "commonName", Order = 10)]
    public string CommonName { get; set; }

    [DataMember(Name = "distinguishedName", Order = 11)]
    public string DistinguishedName { get; set; }

    [DataMember(Name = "dagName", Order = 12)]
    public string DagName { get; set; }

    /// <summary>
    /// With EmitDefaultValue false, an unset timestamp (DateTime.MinValue) is left out of the
    /// output and reads back as that default.
    /// </summary>
    [DataMember(Name = "lastChecksumCheckTimestamp", Order = 13, EmitDefaultValue = false)]
    public DateTime LastChecksumCheckTimestamp { get; set; }

    [DataMember(Name = "lastMountabilityCheckTimestamp", Order = 14, EmitDefaultValue = false)]
    public DateTime LastMountabilityCheckTimestamp { get; set; }

    [DataMember(Name = "exchangeDatabaseVolume", Order = 15)]
    public VolumeName ExchangeDatabaseVolume { get; set; }

    [DataMember(Name = "logVolume", Order = 16)]
    public VolumeName LogVolume { get; set; }

    [DataMember(Name = "systemVolume", Order = 17)]
    public VolumeName SystemVolume { get; set; }

    [DataMember(Name = "displayExchangeDatabasePath", Order = 18)]
    public string DisplayExchangeDatabasePath { get; set; }

    [DataMember(Name = "displayLogFilePath", Order = 19)]
    public string DisplayLogFilePath { get; set; }

    [DataMember(Name = "displaySystemPath", Order = 20)]
    public string DisplaySystemPath { get; set; }

    #region Overloaded Operators
    /// <summary>
    /// Equality compares Name, ExchangeDatabasePath, LogFilePath, LogPrefix and SystemPath, with null
    /// and empty strings treated alike. ObjectGuid, MailStoreType, the flags and the volumes never
    /// affect it.
    /// </summary>
    public static bool operator ==(MailStoreBase mailStoreLeft, MailStoreBase mailStoreRight)
    {
      if ((object)mailStoreLeft == null && (object)mailStoreRight == null)
        return true;

      if ((object)mailStoreLeft == null || (object)mailStoreRight == null)
        return false;

      // Checking the hashes first rejects most unequal pairs before any string is compared. This
      // holds only while GetHashCode uses exactly the compared fields and treats null and empty
      // alike, so any new field must be added to both.
      if (mailStoreLeft.GetHashCode() != mailStoreRight.GetHashCode())
        return false;

      return SameText(mailStoreLeft.Name, mailStoreRight.Name)
        && SameText(mailStoreLeft.ExchangeDatabasePath, mailStoreRight.ExchangeDatabasePath)
        && SameText(mailStoreLeft.LogFilePath, mailStoreRight.LogFilePath)
        && SameText(mailStoreLeft.LogPrefix, mailStoreRight.LogPrefix)
        && SameText(mailStoreLeft.SystemPath, mailStoreRight.SystemPath);
    }

    /// <summary>
    /// Maps null to empty and then compares ordinally and case-sensitively: SameText(null, "") is
    /// true and SameText("Logs", "logs") is false.
    /// </summary>
    private static bool SameText(string left, string right)
    {
      return string.Equals(left ?? string.Empty, right ?? string.Empty);
    }

    public static bool operator !=(MailStoreBase mailStoreLeft, MailStoreBase mailStoreRight)
    {
      return !(mailStoreLeft == mailStoreRight);
    }
    #endregion

    public override bool Equals(global::System.Object obj)
    {
      // An obj of another type casts to null and yields false, because this is not null.
      return this == obj as MailStoreBase;
    }

    public override int GetHashCode()
    {
      // A store with only Name "DB1" set hashes to "DB1".GetHashCode(), and setting SystemPath
      // XORs in that string's hash as well. XOR ignores order, so swapping the LogFilePath and
      // SystemPath values keeps the hash, and the field checks in == catch the swap.
      int hashCode = 0;

      if (!string.IsNullOrEmpty(Name))
        hashCode ^= Name.GetHashCode();

      if (!string.IsNullOrEmpty(ExchangeDatabasePath))
        hashCode ^= ExchangeDatabasePath.GetHashCode();

      if (!string.IsNullOrEmpty(LogFilePath))
        hashCode ^= LogFilePath.GetHashCode();

      if (!string.IsNullOrEmpty(LogPrefix))
        hashCode ^= LogPrefix.GetHashCode();

      if (!string.IsNullOrEmpty(SystemPath))
        hashCode ^= SystemPath.GetHashCode();

      return hashCode;
    }
  }
}
