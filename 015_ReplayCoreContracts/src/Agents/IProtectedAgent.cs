using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Clusters;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the protected agent. It is an agent which provides access to its protection configuration and metadata.
    /// </summary>
    public interface IProtectedAgent : IAgent
    {
        /// <summary>
        /// Repair agent pairing.
        /// </summary>
        /// <param name="agentDescriptor">The Agent descriptor.</param>
        void Repair(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Gets the Agent for interaction between it and this protected Agent.
        /// </summary>
        /// <returns>The Agent client.</returns>
        IAgentClient GetAgentClient();

        /// <summary>
        /// Checks whether the agent is online and can be accessed.
        /// </summary>
        /// <returns>true when accessible, false otherwise.</returns>
        bool IsReachable();

        /// <summary>
        /// Gets last connection error happened on Agent.
        /// </summary>
        Exception GetLastAgentConnectionError();

        /// <summary>
        /// Disables change logging on given volume and delete all its change logs.
        /// </summary>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void DisableVolumeLoggingAndDeleteChangeLogs(VolumeName volumeName, CancellationToken cancellationToken);
        
        /// <summary>
        /// Disables change logging on all volumes and delete all their change logs.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        void DisableAllVolumesLogging(CancellationToken cancellationToken);

        /// <summary>
        /// Processes metadata cache update request.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        void ProcessMetadataCacheUpdate(CancellationToken cancellationToken);

        /// <summary>
        /// Verifies connection to Agent.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        void VerifyConnect(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the info object for the Agent.
        /// </summary>
        /// <param name="activeJobs">Active background jobs run by service.</param>
        AgentInfo GetInfo(ICollection<IBackgroundJob> activeJobs);

        /// <summary>
        /// Associates this Agent with specified hyper-v Agent.
        /// </summary>
        /// <param name="hypervisorAgent">The Agent to associate with.</param>
        void AssociateWithHypervisor(IHypervisorAgent hypervisorAgent);

        /// <summary>
        /// Dissociates this Agent from the Agent it is currently associated with.
        /// </summary>
        void DissociateFromHypervisor();

        /// <summary>
        /// Reloads Agent client host service.
        /// </summary>
        void ReloadAgentClientHost();
    }
}
