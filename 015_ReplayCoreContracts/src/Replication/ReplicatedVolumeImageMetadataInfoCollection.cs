using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Represents a collection of ReplicatedVolumeImageMetadataInfo objects.
    /// </summary>
    [CollectionDataContract(Name = "replicatedVolumeImageMetadataInfoCollection", ItemName = "replicatedVolumeImageMetadataInfo", Namespace = Constants.ManagementNamespace)]
    public class ReplicatedVolumeImageMetadataInfoCollection : Collection<ReplicatedVolumeImageMetadataInfo>
    {
    }
}
