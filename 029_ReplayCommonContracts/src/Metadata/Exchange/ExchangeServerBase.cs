/*
 * Data contract for an Exchange server's version, name, data location, platform and data volume,
 * with value equality over version, display name, data path and object GUID. The == operator
 * checks the hashes first and then the fields, and Equals and != both go through it, so the three
 * always agree.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "exchangeServerBase", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ExchangeServerBase
  {
    [DataMember(Name = "version", Order = 1)]
    public ExchangeServerVersion Version { get; set; }

    [DataMember(Name = "displayName", Order = 2)]
    public string DisplayName { get; set; }

    [DataMember(Name = "dataPath", Order = 3)]
    public string DataPath { get; set; }

    [DataMember(Name = "objectGuid", Order = 4)]
    public Guid ObjectGuid { get; set; }

    [DataMember(Name = "platform", Order = 5)]
    public PeFilePlatform Platform { get; set; }

    [DataMember(Name = "dataVolume", Order = 6)]
    public VolumeName DataVolume { get; set; }

    [DataMember(Name = "displayDataPath", Order = 7)]
    public string DisplayDataPath { get; set; }

    #region Overloaded Operators
    /// <summary>
    /// Two nulls are equal and a single null is not. A hash mismatch rejects early, so GetHashCode
    /// may use only fields compared here. Platform, DataVolume and DisplayDataPath never affect
    /// equality.
    /// </summary>
    public static bool operator ==(ExchangeServerBase exchangeServerBaseLeft, ExchangeServerBase exchangeServerBaseRight)
    {
      if ((object)exchangeServerBaseLeft == null && (object)exchangeServerBaseRight == null) return true;
      if ((object)exchangeServerBaseLeft == null || (object)exchangeServerBaseRight == null) return false;
      if (exchangeServerBaseLeft.GetHashCode() != exchangeServerBaseRight.GetHashCode()) return false;
      return (
        exchangeServerBaseLeft.Version == exchangeServerBaseRight.Version &&
        exchangeServerBaseLeft.DisplayName == exchangeServerBaseRight.DisplayName &&
        exchangeServerBaseLeft.DataPath == exchangeServerBaseRight.DataPath &&
        exchangeServerBaseLeft.ObjectGuid == exchangeServerBaseRight.ObjectGuid
      );
    }

    public static bool operator !=(ExchangeServerBase exchangeServerBaseLeft, ExchangeServerBase exchangeServerBaseRight)
    {
      return !(exchangeServerBaseLeft == exchangeServerBaseRight);
    }
    #endregion

    public override bool Equals(global::System.Object obj)
    {
      // An obj of any other type casts to null, and since this is not null the result is false.
      return this == obj as ExchangeServerBase;
    }

    public override int GetHashCode()
    {
      // XOR ignores order, so swapping the DisplayName and DataPath values gives the same hash,
      // and the field-by-field check in == still tells the two apart. Null and empty strings both
      // add nothing to the hash.
      int hashCode = Version.GetHashCode() ^ ObjectGuid.GetHashCode();
      if (!string.IsNullOrEmpty(DisplayName))
        hashCode ^= DisplayName.GetHashCode();

      if (!string.IsNullOrEmpty(DataPath))
        hashCode ^= DataPath.GetHashCode();

      return hashCode;
    }
  }
}
