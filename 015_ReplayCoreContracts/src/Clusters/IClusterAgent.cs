namespace Replay.Core.Contracts.Clusters
{
    using System.Collections.Generic;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Interface for agents for clusters
    /// </summary>
    public interface IClusterAgent : IProtectedAgent
    {
        /// <summary>
        /// Gets the cluster name.
        /// </summary>
        string ClusterName { get; }

        /// <summary>
        /// Gets the node agents for this cluster.
        /// </summary>
        /// <value>The node agents for this cluster.</value>
        ICollection<IClusterNodeAgent> ClusterNodeAgents { get; }

        /// <summary>
        /// Gets the first reachable node.
        /// </summary>
        /// <returns>First reachable node.</returns>
        IClusterNodeAgent GetFirstReachableNode();

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="clusterNodeAgent">The cluster node agent.</param>
        void AddNode(IClusterNodeAgent clusterNodeAgent);
    }
}
