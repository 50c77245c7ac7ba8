using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Status;
using System;

namespace Replay.Core.Contracts.Agents.Cache
{
    /// <summary>
    /// Provides method to work with caches on the core.
    /// </summary>
    public interface IAgentCacheService
    {
        /// <summary>
        /// Gets / updates remote master core info in the cache.
        /// </summary>
        /// <param name="masterCoreId">Master core id.</param>
        /// <param name="createRemoteMasterCoreInfoFunc">Function to create new instance of <see cref="RemoteMasterCoreInfo"/>.</param>
        /// <returns><see cref="RemoteMasterCoreInfo"/> object.</returns>
        RemoteMasterCoreInfo GetOrUpdateRemoteMasterCoreInfo(Guid masterCoreId, Func<RemoteMasterCoreInfo> createRemoteMasterCoreInfoFunc);

        /// <summary>
        /// Gets / updates remote slave core info in the cache.
        /// </summary>
        /// <param name="slaveCoreId">Slave core id.</param>
        /// <param name="createRemoteSlaveCoreInfoFunc">Function to create new instance of <see cref="RemoteSlaveCoreInfo"/>.</param>
        /// <returns><see cref="RemoteSlaveCoreInfo"/> object.</returns>
        RemoteSlaveCoreInfo GetOrUpdateRemoteSlaveCoreInfo(Guid slaveCoreId, Func<RemoteSlaveCoreInfo> createRemoteSlaveCoreInfoFunc);

        /// <summary>
        /// Gets / updates remote master core summary info in the cache.
        /// </summary>
        /// <param name="masterCoreId">Master core id.</param>
        /// <param name="createMasterCoreSummaryInfoFunc">Function to create new instance of <see cref="ReplicationCoreSummaryInfo"/></param>
        /// <returns><see cref="ReplicationCoreSummaryInfo"/> object.</returns>
        ReplicationCoreSummaryInfo GetOrUpdateRemoteMasterCoreSummaryInfo(Guid masterCoreId, Func<ReplicationCoreSummaryInfo> createMasterCoreSummaryInfoFunc);

        /// <summary>
        /// Gets / updates remote slave core summary info in the cache.
        /// </summary>
        /// <param name="slaveCoreId">Slave core id.</param>
        /// <param name="createSlaveCoreSummaryInfoFunc">Function to create new instance of <see cref="ReplicationCoreSummaryInfo"/></param>
        /// <returns><see cref="ReplicationCoreSummaryInfo"/> object.</returns>
        ReplicationCoreSummaryInfo GetOrUpdateRemoteSlaveCoreSummaryInfo(Guid slaveCoreId, Func<ReplicationCoreSummaryInfo> createSlaveCoreSummaryInfoFunc);

        /// <summary>
        /// Gets / updates <see cref="AgentInfo"/> in the cache.
        /// </summary>
        /// <param name="agentId">Agent id.</param>
        /// <param name="createAgentInfoFunc">Func used to create info object.</param>
        /// <returns><see cref="AgentInfo"/> object.</returns>
        AgentInfo GetOrUpdateAgentInfo(Guid agentId, Func<AgentInfo> createAgentInfoFunc);

        /// <summary>
        /// Updates <see cref="AgentInfo"/> in the cache.
        /// </summary>
        /// <param name="agentId">Agent id.</param>
        /// <param name="updateAgentInfoAction">Action to update <see cref="AgentInfo"/> instance.</param>
        /// <param name="updateConditionPredicate">Predicate indicating whether <see cref="AgentInfo"/> instance should be updated.</param>
        void UpdateAgentInfoCache(Guid agentId, Action<AgentInfo> updateAgentInfoAction, Predicate<AgentInfo> updateConditionPredicate);

        /// <summary>
        /// Removes <see cref="AgentInfo"/> object from cache.
        /// </summary>
        /// <param name="agentId">Agent id.</param>
        void RemoveAgentInfoFromCache(Guid agentId);
    }
}
