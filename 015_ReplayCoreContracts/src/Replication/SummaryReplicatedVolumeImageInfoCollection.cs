using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Represents a collection of SummaryReplicatedVolumeImageInfo objects.
    /// </summary>
    [CollectionDataContract(Name = "summaryReplicatedVolumeImages", Namespace = Constants.ManagementNamespace)]
    public class SummaryReplicatedVolumeImageInfoCollection : Collection<SummaryReplicatedVolumeImageInfo>
    {
    }
}
