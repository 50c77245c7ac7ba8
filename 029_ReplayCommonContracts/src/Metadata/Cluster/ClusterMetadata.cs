/*
 * Narrows summary metadata to full cluster detail. The ClusterInfo getter casts the base value, so
 * it throws if a plain ClusterSummaryInfo was stored.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterMetadata", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterMetadata : ClusterSummaryMetadata
    {
        new public ClusterInfo ClusterInfo
        {
            get { return (ClusterInfo)base.ClusterInfo; }
            set { base.ClusterInfo = value; }
        }
    }
}
