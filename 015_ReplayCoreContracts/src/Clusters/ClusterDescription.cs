namespace Replay.Core.Contracts.Clusters
{
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata.Cluster;

    /// <summary>
    /// Description of the cluster.
    /// This information is used by Console to decide which VM's to show for each cluster.
    /// </summary>
    [DataContract(Name = "clusterDescription", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ClusterDescription
    {
        /// <summary>
        /// Gets or sets the name of the cluster.
        /// </summary>
        [DataMember(Name = "clusterName")]
        public string ClusterName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is paired to core of this core
        /// (if false, then cluster is either unpaired or is paired to other core).
        /// </summary>
        [DataMember(Name = "isPairedToThisCore")]
        public bool IsPairedToThisCore { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is paired to any core.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is paired to any core; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isPairedToAnyCore")]
        public bool IsPairedToAnyCore { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this cluster is orphaned by core.
        /// </summary>
        /// <remarks>
        /// This property is active when cluster is paired to a core.
        /// </remarks>
        [DataMember(Name = "orphanedByThisCore")]
        public bool OrphanedByThisCore { get; set; }

        /// <summary>
        /// Gets or sets the cluster summary metadata.
        /// </summary>
        [DataMember(Name = "clusterSummaryMetadata")]
        public ClusterSummaryMetadata SummaryMetadata { get; set; }
    }
}
