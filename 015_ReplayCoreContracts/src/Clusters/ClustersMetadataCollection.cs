namespace Replay.Core.Contracts.Clusters
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata.Cluster;

    /// <summary>
    /// Represents a collection of <see cref="ClusterMetadata"/>.
    /// </summary>
    [CollectionDataContract(Name = "clustersMetadataCollection", ItemName = "clusterMetadata", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ClustersMetadataCollection : Collection<ClusterMetadata>
    {
    }
}
