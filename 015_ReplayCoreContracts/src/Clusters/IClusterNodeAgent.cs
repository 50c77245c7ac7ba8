namespace Replay.Core.Contracts.Clusters
{
    using System.Threading;
    using Replay.Common.Contracts.Metadata;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Interface for agents that comprise a cluster
    /// </summary>
    public interface IClusterNodeAgent : IProtectedAgent
    {
        /// <summary>
        /// Cluster agent
        /// </summary>
        /// <value>The cluster agent or null if this node has no parent.</value>
        IClusterAgent ClusterAgent { get; set; }

        /// <summary>
        /// Deletes the node.
        /// </summary>
        /// <param name="deleteRecoveryPoints">if set to <c>true</c> [delete recovery points].</param>
        void DeleteNode(bool deleteRecoveryPoints);

        /// <summary>
        /// Gets the cluster.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>AgentMetadata</returns>
        AgentMetadata GetCluster(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the cluster summary.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>AgentSummaryMetadata</returns>
        AgentSummaryMetadata GetClusterSummary(CancellationToken cancellationToken);
    }
}
