using System;
using System.Net;
using System.Threading.Tasks;
using Replay.Core.Contracts.Replication;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the provider for replicated Agents.
    /// </summary>
    public interface IReplicatedAgentsService : IService, IDisposable
    {
        /// <summary>
        /// Adds a replicated Agent.
        /// </summary>
        /// <param name="agentProtectionSettings">The Agent protection settings.</param>
        /// <param name="agentId">The Agent ID.</param>
        /// <param name="coreInfo">The core info.</param>
        /// <param name="repositoryId">The repository ID.</param>
        /// <param name="enableSafeDataStoring">True if volumes bitmaps should be saved in file and therefore restored after core apply update.</param>
        /// <returns>The created Agent.</returns>
        IReplicatedAgent AddReplicatedAgent(AgentProtectionSettings agentProtectionSettings, Guid agentId, RemoteCoreSummaryInfo coreInfo, Guid repositoryId, bool enableSafeDataStoring);

        /// <summary>
        /// Prepares the replicated Agent to failover.
        /// </summary>
        /// <param name="coreId">The slave core id.</param>
        /// <param name="agentId">The Agent id.</param>
        /// <param name="ignoreReplication">Whether to ignore replication or not.</param>
        /// <returns>Task .</returns>
        Task PrepareReplicatedAgentToFailover(Guid coreId, Guid agentId, bool ignoreReplication);


        /// <summary>
        /// Makes the replicated Agent failover.
        /// </summary>
        /// <param name="agentId">The Agent ID.</param>
        /// <param name="address">The address.</param>
        /// <param name="port">The port.</param>
        /// <returns>Failover Agent.</returns>
        IFailoverAgent MakeReplicatedAgentFailover(Guid agentId, IPAddress address, int port);

        /// <summary>
        /// Makes failed over Agent failback.
        /// </summary>
        /// <param name="coreId">The remote slave core Id.</param>
        /// <param name="agentId">The Agent ID.</param>
        /// <returns>Replicated Agent.</returns>
        IReplicatedAgent MakeFailedOverAgentFailback(Guid coreId, Guid agentId);
    }
}
