/*
 * Legacy storage group contract that adds its mail stores to the base fields and is hashed by
 * those stores alone.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "legacyStorageGroup", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyStorageGroup : LegacyStorageGroupBase
  {
    [DataMember(Name = "mailStores", Order = 1)]
    public LegacyMailStoreCollection MailStores { get; set; }

    /// <summary>
    /// Only MailStores feeds the hash: a null collection gives 0, and base fields such as Name
    /// never change the result.
    /// </summary>
    public override int GetHashCode()
    {
      int hashCode = 0;
      if (MailStores != null)
        hashCode ^= MailStores.GetHashCode();

      return hashCode;
    }
  }
}
