/*
 * Wraps cluster summary information with flags that say whether the cluster service is started and
 * whether this machine is a cluster node. HasCluster reports whether a named cluster is present,
 * and Clone makes a shallow copy. Equality checks hashes first, then compares the service flag and
 * ClusterInfo.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// Lets ClusterMetadata, whose ClusterInfo is the full type, travel where
    /// ClusterSummaryMetadata is declared.
    /// </summary>
    [KnownType(typeof(ClusterMetadata))]
    [DataContract(Name = "clusterSummaryMetadata", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterSummaryMetadata
    {
        [DataMember(Name = "clusterInfo", Order = 1)]
        public ClusterSummaryInfo ClusterInfo { get; set; }

        [DataMember(Name = "isClusterServiceStarted", Order = 2)]
        public bool IsClusterServiceStarted { get; set; }

        [DataMember(Name = "isClusterNode", Order = 3)]
        public bool IsClusterNode { get; set; }

        /// <summary>
        /// True only when ClusterInfo exists and has a non-empty Name. It is not a data member, so
        /// it is computed on each read.
        /// </summary>
        public bool HasCluster
        {
            get
            {
                return (this.ClusterInfo != null && !string.IsNullOrEmpty(this.ClusterInfo.Name));
            }
        }

        /// <summary>
        /// Makes a shallow copy: both objects share one ClusterInfo instance. The copy is always a
        /// plain ClusterSummaryMetadata, even when this is called on a ClusterMetadata.
        /// </summary>
        public ClusterSummaryMetadata Clone()
        {
            return new ClusterSummaryMetadata { ClusterInfo = this.ClusterInfo, IsClusterServiceStarted = this.IsClusterServiceStarted, IsClusterNode = this.IsClusterNode };
        }

        /// <summary>
        /// IsClusterServiceStarted and ClusterInfo are compared. IsClusterNode never
        /// affects equality.
        /// </summary>
        public static bool operator ==(ClusterSummaryMetadata clusterSummaryMetadataLeft, ClusterSummaryMetadata clusterSummaryMetadataRight)
        {
            if ((object)clusterSummaryMetadataLeft == null && (object)clusterSummaryMetadataRight == null)
            {
                return true;
            }
            // If one is null, but not both, return false.
            if ((object)clusterSummaryMetadataLeft == null || (object)clusterSummaryMetadataRight == null)
            {
                return false;
            }

            // Rejects early. The hash uses only data that equality also compares, so equal
            // instances always pass this check, and differing hashes prove the instances are
            // unequal.
            if (clusterSummaryMetadataLeft.GetHashCode() != clusterSummaryMetadataRight.GetHashCode())
            {
                return false;
            }

            // ClusterInfo is compared by ClusterSummaryInfo's operator, which is chosen from the
            // declared type, so only the type, shared volume flag, Name and FQDN matter.
            return clusterSummaryMetadataLeft.IsClusterServiceStarted == clusterSummaryMetadataRight.IsClusterServiceStarted
                && clusterSummaryMetadataLeft.ClusterInfo == clusterSummaryMetadataRight.ClusterInfo;
        }

        public static bool operator !=(ClusterSummaryMetadata clusterSummaryMetadataLeft, ClusterSummaryMetadata clusterSummaryMetadataRight)
        {
            return !(clusterSummaryMetadataLeft == clusterSummaryMetadataRight);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using 'as'.")]
        public override bool Equals(object obj)
        {
            ClusterSummaryMetadata clusterSummaryMetadataRight = obj as ClusterSummaryMetadata;

            return (this == clusterSummaryMetadataRight);
        }

        public override int GetHashCode()
        {
            // For example, a started service with no ClusterInfo gives true.GetHashCode() ^
            // false.GetHashCode(), which is 1 ^ 0 = 1.
            int hashCode = this.IsClusterServiceStarted.GetHashCode() ^ this.HasCluster.GetHashCode();
            if (this.ClusterInfo != null)
            {
                hashCode ^= this.ClusterInfo.GetHashCode();
            }
            return hashCode;
        }
    }
}
