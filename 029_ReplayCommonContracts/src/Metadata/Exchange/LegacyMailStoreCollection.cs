/*
 * Serializable list of legacy mail stores whose hash combines the hashes of its items.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [CollectionDataContract(Name = "legacyMailStores", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyMailStoreCollection : Collection<LegacyMailStore>
  {
    public override int GetHashCode()
    {
      // XOR ignores order, so [A, B] and [B, A] hash alike, and an empty collection gives 0.
      return this.Aggregate(0, (current, legacymailstore) => current ^ legacymailstore.GetHashCode());
    }
  }
}
