/*
 * Data contract for a legacy Exchange mail store: its directory names, database path and volume,
 * its type and its check timestamps. Equality and hashing use only Name, ExchangeDatabasePath and
 * ObjectClass, and the copy constructor lets a derived type be built from an existing store.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "legacyMailStoreBase", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyMailStoreBase
  {
    public LegacyMailStoreBase()
    { }

    /// <summary>
    /// Copies every member except LastChecksumCheckTimestamp and LastMountabilityCheckTimestamp,
    /// which stay at default(DateTime). rhs must not be null.
    /// </summary>
    public LegacyMailStoreBase(LegacyMailStoreBase rhs)
    {
      CommonName = rhs.CommonName;
      DistinguishedName = rhs.DistinguishedName;
      ObjectClass = rhs.ObjectClass;
      ExchangeDatabasePath = rhs.ExchangeDatabasePath;
      DisplayExchangeDatabasePath = rhs.DisplayExchangeDatabasePath;
      ExchangeDatabaseVolume = rhs.ExchangeDatabaseVolume;
      Name = rhs.Name;
      ObjectGuid = rhs.ObjectGuid;
      MailStoreType = rhs.MailStoreType;
    }

    [DataMember(Name = "commonName", Order = 1)]
    public string CommonName { get; set; }

    [DataMember(Name = "distinguishedName", Order = 2)]
    public string DistinguishedName { get; set; }

    [DataMember(Name = "objectClass", Order = 3)]
    public string ObjectClass { get; set; }

    [DataMember(Name = "exchangeDatabasePath", Order = 4)]
    public string ExchangeDatabasePath { get; set; }

    [DataMember(Name = "name", Order = 5)]
    public string Name { get; set; }

    [DataMember(Name = "objectGuid", Order = 6)]
    public Guid ObjectGuid { get; set; }

    [DataMember(Name = "mailStoreType", Order = 7)]
    public MailStoreType MailStoreType { get; set; }

    /// <summary>
    /// With EmitDefaultValue false, an unset timestamp (DateTime.MinValue) is left out of the
    /// serialized output and reads back as that same default.
    /// </summary>
    [DataMember(Name = "lastChecksumCheckTimestamp", Order = 8, EmitDefaultValue = false)]
    public DateTime LastChecksumCheckTimestamp { get; set; }

    [DataMember(Name = "lastMountabilityCheckTimestamp", Order = 9, EmitDefaultValue = false)]
    public DateTime LastMountabilityCheckTimestamp { get; set; }

    [DataMember(Name = "exchangeDatabaseVolume", Order = 10)]
    public VolumeName ExchangeDatabaseVolume { get; set; }

    [DataMember(Name = "displayExchangeDatabasePath", Order = 11)]
    public string DisplayExchangeDatabasePath { get; set; }

    #region Overloaded Operators
    /// <summary>
    /// Equality compares Name, ExchangeDatabasePath and ObjectClass, with null and empty strings
    /// treated alike.
    /// </summary>
    public static bool operator ==(LegacyMailStoreBase legacyMailStoreLeft, LegacyMailStoreBase legacyMailStoreRight)
    {
      if ((object)legacyMailStoreLeft == null && (object)legacyMailStoreRight == null)
        return true;

      if ((object)legacyMailStoreLeft == null || (object)legacyMailStoreRight == null)
        return false;

      // This hash test runs before the string checks and rejects most unequal pairs cheaply. It is
      // sound only because GetHashCode reads the same three fields and treats null and empty
      // alike.
      if (legacyMailStoreLeft.GetHashCode() != legacyMailStoreRight.GetHashCode())
        return false;

      // string.Equals is ordinal and case-sensitive, so the paths C:\DB and c:\db differ.
      // CommonName, DistinguishedName and ObjectGuid never count, so two stores that differ only
      // in ObjectGuid compare equal.
      return string.Equals(legacyMailStoreLeft.Name ?? string.Empty, legacyMailStoreRight.Name ?? string.Empty)
        && string.Equals(legacyMailStoreLeft.ExchangeDatabasePath ?? string.Empty, legacyMailStoreRight.ExchangeDatabasePath ?? string.Empty)
        && string.Equals(legacyMailStoreLeft.ObjectClass ?? string.Empty, legacyMailStoreRight.ObjectClass ?? string.Empty);
    }

    public static bool operator !=(LegacyMailStoreBase legacyMailStoreLeft, LegacyMailStoreBase legacyMailStoreRight)
    {
      return !(legacyMailStoreLeft == legacyMailStoreRight);
    }
    #endregion

    public override bool Equals(global::System.Object obj)
    {
      // An obj of another type casts to null and yields false, since this is not null.
      return this == obj as LegacyMailStoreBase;
    }

    public override int GetHashCode()
    {
      // Starting at 0 means a store whose three fields are all null or empty hashes to 0.
      int hashCode = 0;

      if (!string.IsNullOrEmpty(Name))
        hashCode ^= Name.GetHashCode();

      if (!string.IsNullOrEmpty(ExchangeDatabasePath))
        hashCode ^= ExchangeDatabasePath.GetHashCode();

      if (!string.IsNullOrEmpty(ObjectClass))
        hashCode ^= ObjectClass.GetHashCode();

      return hashCode;
    }
  }
}
