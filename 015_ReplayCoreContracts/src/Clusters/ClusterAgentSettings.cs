namespace Replay.Core.Contracts.Clusters
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the settings stored and used by Core that pertain to a cluster.
    /// </summary>
    [Serializable]
    [DataContract(Name = "clusterAgentSettings", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ClusterAgentSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterAgentSettings"/> class.
        /// </summary>
        public ClusterAgentSettings()
        {
            // ClusterNodes starts as an empty collection, so an instance made with new has no
            // cluster nodes rather than a null list; deserialization skips this constructor, so a
            // message without clusterNodes can still leave it null.
            this.ClusterNodes = new ClusterNodeAgentIdCollection();
        }

        /// <summary>
        /// Gets or sets the IDs of the agents that are installed and running on the cluster nodes.
        /// </summary>
        /// <value>
        /// The nodes list.
        /// </value>
        [DataMember(Name = "clusterNodes")]
        public ClusterNodeAgentIdCollection ClusterNodes { get; set; }
    }
}
