namespace Replay.Core.Contracts.Clusters
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Manages cluster agents
    /// </summary>
    public interface IClusterAgentsService : IService, IDisposable
    {
        /// <summary>
        /// Checks if the selected cluster is already protected.
        /// </summary>
        /// <param name="agentDescriptor">Agent descriptor.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>ClusterPairingCheckResult</returns>
        ClusterPairingCheckResult ValidateClusterProtectionAbility(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Creates and returns the cluster agent described by the request. The management endpoint
        /// with the same name takes the same request type but answers with an agent summary, so
        /// changing the request shape affects both. ValidateClusterProtectionAbility above reports
        /// whether the cluster is already protected. Nodes are added separately through
        /// AddClusterNodeAgent with a cluster agent this method returned. The cancellation token
        /// lets a caller stop the operation before it finishes.
        /// </summary>
        IClusterAgent AddClusterAgent(AddClusterRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Adds the node for the specified cluster agent.
        /// </summary>
        /// <param name="clusterAgent">The cluster agent.</param>
        /// <param name="agentDescriptor">The agent descriptor.</param>
        /// <param name="protectionConfig">The protection configuration.</param>
        /// <param name="isTransferEncrypted">Indicates whether encryption allowed on transport level or not.</param>
        /// <returns>A cluster node agent.</returns>
        IClusterNodeAgent AddClusterNodeAgent(IClusterAgent clusterAgent, AgentDescriptor agentDescriptor, AgentProtectionConfiguration protectionConfig, bool isTransferEncrypted);

        /// <summary>
        /// Converts the cluster node to protected agent.
        /// </summary>
        /// <param name="clusterNodeAgent">The cluster node agent.</param>
        /// <returns>A protected agent.</returns>
        IProtectedAgent ConvertClusterNodeToAgent(IClusterNodeAgent clusterNodeAgent);

        /// <summary>
        /// Converts the agent to cluster node.
        /// </summary>
        /// <param name="protectedAgent">The protected agent.</param>
        /// <returns>A cluster node agent.</returns>
        IClusterNodeAgent ConvertAgentToClusterNode(IProtectedAgent protectedAgent);

        /// <summary>
        /// Gets the ids of repositories which are recommended to be used when protecting a cluster.
        /// </summary>
        /// <remarks>
        /// Ordered from the first to the last one.
        /// </remarks>
        /// <param name="clusterAgentId">cluster agent id</param>
        /// <returns>An non-empty collection.</returns>
        IEnumerable<Guid> GetRecommendedClusterRepositoryIds(Guid clusterAgentId);
    }
}
