/*
 * Serializes cluster disk volume entries as a named data-contract collection and adds nothing to
 * the inherited Collection behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [CollectionDataContract(Name = "clusterDiskVolumeInfos", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterDiskVolumeInfoCollection : Collection<ClusterDiskVolumeInfo>
    {
        public ClusterDiskVolumeInfoCollection() : base() { }
    }
}
