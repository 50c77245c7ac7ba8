/*
 * Collection of rollup granularity cells, serialized as granularityCellsCollection with each entry
 * named granularityCell.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using RecoveryPoints;

    [CollectionDataContract(Name = "granularityCellsCollection", ItemName = "granularityCell", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GranularityCellsCollection : Collection<RollupGranularityCell>
    {
    }
}
