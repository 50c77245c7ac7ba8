/*
 * Ordered collection of granularity intervals, serialized as granularityIntervals in the
 * management API namespace.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "granularityIntervals", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GranularityIntervalsCollection : Collection<GranularityInterval>
    {
    }
}
