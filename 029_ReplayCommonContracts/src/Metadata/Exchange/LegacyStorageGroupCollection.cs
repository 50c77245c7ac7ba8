/*
 * Serializable list of legacy storage groups, with a hash built from its groups.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [CollectionDataContract(Name = "legacyStorageGroups", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyStorageGroupCollection : Collection<LegacyStorageGroup>
  {
    public override int GetHashCode()
    {
      // Each group's hash is the hash of its mail stores, so the result is the XOR of every store
      // across all groups, in any order.
      return this.Aggregate(0, (current, legacystoragegroup) => current ^ legacystoragegroup.GetHashCode());
    }
  }
}
