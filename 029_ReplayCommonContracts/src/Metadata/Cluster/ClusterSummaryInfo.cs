/*
 * Summarizes a cluster for transport and comparison: its type, name, FQDN, nodes, disks,
 * resources, shared volume flag and quorum settings. Equality and hashing use only the type, the
 * shared volume flag, Name and FQDN. ClusterQuorumVolume derives the quorum volume from QuorumPath
 * and Disks on each read.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// Lets a full ClusterInfo travel where ClusterSummaryInfo is declared, as it is in
    /// ClusterSummaryMetadata.
    /// </summary>
    [KnownType(typeof(ClusterInfo))]
    [DataContract(Name = "clusterSummaryInfo", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterSummaryInfo
    {
        public ClusterSummaryInfo()
        {
            Nodes = new ClusterNodeCollection();
            Disks = new ClusterDiskCollection();
            Resources = new ClusterResourceCollection();
        }

        [DataMember(Name = "clusterType", Order = 1)]
        public ClusterType ClusterType { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "nodes", Order = 3)]
        public ClusterNodeCollection Nodes { get; set; }

        [DataMember(Order = 4)]
        public ClusterDiskCollection Disks { get; set; }

        [DataMember(Order = 5)]
        public string FQDN { get; set; }

        [DataMember(Order = 15)]
        public ClusterResourceCollection Resources { get; set; }

        /// <summary>
        /// This is not a data member, so it is recomputed on each read and never serialized. It
        /// returns null when QuorumPath is null or empty.
        /// </summary>
        public ClusterDiskVolumeInfo ClusterQuorumVolume
        {
            get
            {
                if (string.IsNullOrEmpty(QuorumPath))
                {
                    return null;
                }

                // Reduces the path to its root, so Q:\Cluster\witness becomes Q:\, the form that
                // is matched against volume display names.
                string quorumRoot = global::System.IO.Path.GetPathRoot(QuorumPath);

                // Returns the first volume whose display name equals the root under case-sensitive
                // ordinal comparison, so q:\ does not match Q:\. Returns null when no volume
                // matches.
                return Disks.AllVolumes.FirstOrDefault(volume => volume.VolumeName.DisplayName == quorumRoot);
            }
        }

        [DataMember(Name = "enableSharedVolumes", Order = 17)]
        public bool EnableSharedVolumes { get; set; }

        /// <summary>
        /// Serialized as QuorumPathNew because ClusterInfo's obsolete QuorumPathOld already uses
        /// the name QuorumPath. QuorumType follows the same scheme.
        /// </summary>
        [DataMember(Order = 18, Name = "QuorumPathNew")]
        public string QuorumPath { get; set; }

        [DataMember(Order = 19, Name = "QuorumTypeNew")]
        public string QuorumType { get; set; }

        [DataMember(Order = 20)]
        public string FileShareWitnessDirectory { get; set; }

        /// <summary>
        /// Equality compares type, shared volumes, Name and FQDN, where an empty string matches
        /// null; nodes and disks are ignored.
        /// </summary>
        public static bool operator ==(ClusterSummaryInfo clusterSummaryInfoLeft, ClusterSummaryInfo clusterSummaryInfoRight)
        {
            // Casting to object makes these null checks compare references instead of calling this
            // operator again.
            if ((object)clusterSummaryInfoLeft == null && (object)clusterSummaryInfoRight == null)
            {
                return true;
            }
            // If one is null, but not both, return false.
            if ((object)clusterSummaryInfoLeft == null || (object)clusterSummaryInfoRight == null)
            {
                return false;
            }

            // String comparison here is ordinal and case-sensitive, so Cluster1 and CLUSTER1
            // differ. Resources and quorum settings are also ignored.
            if (clusterSummaryInfoLeft.ClusterType != clusterSummaryInfoRight.ClusterType
                || clusterSummaryInfoLeft.EnableSharedVolumes != clusterSummaryInfoRight.EnableSharedVolumes
                || (clusterSummaryInfoLeft.Name ?? string.Empty) != (clusterSummaryInfoRight.Name ?? string.Empty)
                || (clusterSummaryInfoLeft.FQDN ?? string.Empty) != (clusterSummaryInfoRight.FQDN ?? string.Empty))
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(ClusterSummaryInfo clusterSummaryInfoLeft, ClusterSummaryInfo clusterSummaryInfoRight)
        {
            return !(clusterSummaryInfoLeft == clusterSummaryInfoRight);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Checked via 'as'.")]
        public override bool Equals(object obj)
        {
            // A null argument, or one that is not a ClusterSummaryInfo, becomes null and so is
            // unequal. A ClusterInfo compares equal to a summary that has the same four fields.
            ClusterSummaryInfo clusterSummaryInfoRight = obj as ClusterSummaryInfo;

            return (this == clusterSummaryInfoRight);
        }

        public override int GetHashCode()
        {
            // Hashes the same four fields the operator compares, skipping null or empty strings so
            // that null and empty hash alike. When Name equals FQDN, the two values cancel under
            // XOR.
            int hashCode = this.ClusterType.GetHashCode() ^ this.EnableSharedVolumes.GetHashCode();
            if (!string.IsNullOrEmpty(this.Name))
            {
                hashCode ^= this.Name.GetHashCode();
            }
            if (!string.IsNullOrEmpty(this.FQDN))
            {
                hashCode ^= this.FQDN.GetHashCode();
            }
            return hashCode;
        }
    }
}
