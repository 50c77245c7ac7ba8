using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.ServiceHost;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.Exchange;
using Replay.Core.Contracts.PushInstall;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Repositories;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the component for the working with AgentS.
    /// </summary>
    public interface IAgentsService : IService, IDisposable
    {
        /// <summary>
        /// Gets the Agents provider.
        /// </summary>
        IAgentsProvider AgentsProvider { get; }

        /// <summary>
        /// Gets agents connection helper.
        /// </summary>
        IAgentsConnectionHelper AgentsConnectionHelper { get; }

        /// <summary>
        /// Gets the Agents validation helper.
        /// </summary>
        IAgentsValidationHelper AgentsValidationHelper { get; }

        /// <summary>
        /// Returns the agent metadata as AgentMetadata object.
        /// </summary>
        /// <param name="agentDescriptor">The descriptor of agent to get metadata for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The agent metadata.</returns>
        AgentMetadata GetAgentMetadata(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the agent metadata as AgentMetadata object.
        /// </summary>
        /// <param name="agentDescriptor">The descriptor of agent to get metadata for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The agent metadata.</returns>
        AgentSummaryMetadata GetAgentSummaryMetadata(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the volumes available for protection for given Agent.
        /// </summary>
        /// <param name="agentDescriptor">The descriptor of agent to get volumes available for protection.</param>
        /// <returns>The volumes available for protection for agent.</returns>
        VolumesCollection GetAgentVolumesAvailableForProtection(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Returns the volumes available for protection for given Agent.
        /// </summary>
        /// <param name="agentMetadata">Agent metadata</param>
        /// <param name="agentDescriptor">The descriptor of agent to get volumes available for protection.</param>
        /// <returns>The volumes available for protection for agent.</returns>
        VolumesCollection GetAgentVolumesAvailableForProtection(AgentMetadata agentMetadata, AgentDescriptor agentDescriptor);

        /// <summary>
        /// Returns the volume groups available for protection for given Agent.
        /// </summary>
        /// <param name="agentDescriptor">The descriptor of agent to get volume groups available for protection.</param>
        /// <returns>The volume groups available for protection for agent.</returns>
        VolumeGroupsCollection GetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Returns the volume groups available for protection for given Agent.
        /// </summary>
        /// <param name="agentMetadata">The agent metadata</param>
        /// <param name="agentDescriptor">The descriptor of agent to get volume groups available for protection.</param>
        /// <param name="isVolumeGroupingEnabled">Whether volume grouping for agent is enabled</param>
        /// <returns>The volume groups available for protection for agent.</returns>
        VolumeGroupsCollection GetAgentVolumeGroupsAvailableForProtection(AgentMetadata agentMetadata, AgentDescriptor agentDescriptor, bool isVolumeGroupingEnabled = true);

        /// <summary>
        /// Verifies that agent volumes are not supported for protection via core repository.
        /// </summary>
        /// <param name="agentDescriptor">The descriptor of agent.</param>
        /// <param name="selectedVolumeGroups">Selected volume groups.</param>
        /// <param name="repositoryPaths">Collection of repository paths.</param>
        void VerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentDescriptor agentDescriptor, VolumeGroupsCollection selectedVolumeGroups, ICollection<string> repositoryPaths);

        /// <summary>
        /// Adds the Agent to collection of known Agents.
        /// </summary>
        /// <param name="agent">The Agent.</param>
        /// <param name="generateAgentAddedEvent">Whether to generate AgentAdded event or not.</param>
        void AddAgent(IAgent agent, bool generateAgentAddedEvent);

        /// <summary>
        /// Creates Agent.
        /// </summary>
        /// <param name="addAgentRequest">The add agent request.</param>
        /// <returns>The Agent.</returns>
        IAgent CreateAgent(AddAgentRequest addAgentRequest);

        /// <summary>
        /// Add several agents in a transaction.
        /// </summary>
        /// <param name="addProtectedAgentsRequest">The protected agents request.</param>
        /// <returns>An AddAgentsResponse containing the task id of the background job created to add the agents.</returns>
        AddAgentsResponse AddAgents(AddProtectedAgentsRequest addProtectedAgentsRequest);

        /// <summary>
        /// Notifies given agent it has to repair pairing.
        /// </summary>
        /// <param name="agentId">The Agent ID.</param>
        void NotifyRepairPairing(Guid agentId);

        /// <summary>
        /// Repairs agent.
        /// </summary>
        /// <param name="request">RepairAgentRequest.</param>
        /// <param name="abilityToChangeRepository">The ability to change agent repository via RepairAgentRequest.</param>
        void RepairAgent(RepairAgentRequest request, bool abilityToChangeRepository);

        /// <summary>
        /// Repairs the pairing.
        /// </summary>
        /// <param name="agentDescriptor">The Agent descriptor.</param>
        void RepairPairing(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Sets schedule for volumes.
        /// </summary>
        /// <param name="agentId">The agent ID.</param>
        /// <param name="volumeScheduleUpdateRequest">The update schedule request.</param>
        void SetScheduleForVolumes(string agentId, VolumeScheduleUpdateRequest volumeScheduleUpdateRequest);

        /// <summary>
        /// Sets the storage configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="storageConfiguration">The storage configuration.</param>
        /// <param name="abilityToChangeRepository">The ability to change agent repository via storageConfiguration.</param>
        void SetStorageConfiguration(Guid agentId, AgentProtectionStorageConfiguration storageConfiguration, bool abilityToChangeRepository);

        /// <summary>
        /// Changes the display name of given Agent. This operation takes effect immediately.
        /// </summary>
        /// <param name="agent">The agent to change display name for.</param>
        /// <param name="newDisplayName">The new display name.</param>
        void ChangeAgentDisplayName(IAgent agent, string newDisplayName);

        /// <summary>
        /// Changes the host name of given Agent. This operation takes effect immediately.
        /// </summary>
        /// <param name="agent">The Agent to change host name for.</param>
        /// <param name="newHostName">The new host name.</param>
        void ChangeHostName(IAgent agent, string newHostName);

        /// <summary>
        /// Changes the host name of given Agent backup offline. This operation disconnect agent, change agent host name and connect again.
        /// </summary>
        /// <param name="agent">The Agent to change host name for.</param>
        /// <param name="newHostName">The new host name.</param>
        void ChangeHostNameOffline(IAgent agent, string newHostName);

        /// <summary>
        /// Changes the port of given Agent.
        /// </summary>
        /// <param name="agent">The agent to change port.</param>
        /// <param name="portChangeRequest">The port change request.</param>
        void ChangePort(IAgent agent, AgentPortChangeRequest portChangeRequest);

        /// <summary>
        /// Add repository in storage of Virtual Standby that don't have any Agents.
        /// </summary>
        /// <param name="repository">The repository.</param>
        void AddRepositoryToUnassignedAgents(IRepository repository);

        /// <summary>
        /// Remove repository from protection configuration in storage of Virtual Standby that protected with this repository.
        /// </summary>
        /// <param name="repository">The repository.</param>
        void RemoveRepositoryFromAgentsProtectionConfiguration(IRepository repository);

        /// <summary>
        /// Validate volume groups in agent protection configuration.
        /// </summary>
        /// <param name="addAgentRequest">The add Agent request.</param>
        void ValidateVolumeGroups(AddAgentRequest addAgentRequest);

        /// <summary>
        /// Get writers and status
        /// </summary>
        /// <param name="agent">The Agent</param>
        /// <returns>List writers and status</returns>
        GetVssWritersResponse GetWriters(IAgent agent);

        /// <summary>
        /// Get writers and status from cache
        /// </summary>
        /// <param name="agent">The Agent</param>
        /// <returns>List writers and status</returns>
        GetVssWritersResponse GetCachedWriters(IAgent agent);

        /// <summary>
        /// Get excluded writers and status
        /// </summary>
        /// <param name="agent">The Agent</param>
        /// <returns>List excluded writers and status</returns>
        GetVssWritersResponse GetExcludedWriters(IAgent agent);

        /// <summary>
        /// Get agent infos
        /// </summary>
        /// <returns>List agents</returns>
        IEnumerable<AgentInfo> GetAgentInfos();

        /// <summary>
        /// Upgrade credentials for Agent and all its Agents.
        /// </summary>
        /// <param name="newDescriptor">Agent new descriptor.</param>
        void UpgradeAgentCredentials(AgentDescriptor newDescriptor);

        /// <summary>
        /// Validates Agent creation parameters for Agent deploy
        /// </summary>
        /// <param name="esxServerHostDescriptor">Agent descriptor</param>
        void ValidateAgentCreationParametersForDeploy(AgentDescriptor esxServerHostDescriptor);

        /// <summary>
        /// Updates Agent credentials on the core
        /// </summary>
        /// <param name="hostDescriptor">Agent descriptor</param>
        void UpdateAgentCredentialsForHypervisorServer(AgentDescriptor hostDescriptor);

        /// <summary>
        /// Checks if given Agent support specific features.
        /// </summary>
        /// <param name="agentDescriptor">Agent to check</param>
        AgentFeatures GetAgentFeatures(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Gets Agent details
        /// </summary>
        AgentDetailsInfo GetAgentDetailsInfo(Guid agentId);

        /// <summary>
        /// Gets Agent details
        /// </summary>
        AgentDetailsInfo GetAgentDetailsInfo(IAgent agent);

        /// <summary>
        /// Verifies that there are no Agents with the same IP address for the Agents
        /// that can not be protected simultaneously (SharePoint and MSSQL are known nowadays).
        /// </summary>
        /// <param name="agentsIdentifiers">Agent's identifiers.</param>
        void ValidateSelfProtectRestriction(StringCollection agentsIdentifiers);

        /// <summary>
        /// Excludes particular writer for specific Agent.
        /// </summary>
        /// <param name="agent">The Agent to be notified about excluded writer.</param>
        /// <param name="writer">The writer to be excluded.</param>
        void ExcludeWriterForAgent(IAgent agent, ExcludedWriter writer);

        /// <summary>
        /// Includes particular writer for specific Agent.
        /// </summary>
        /// <param name="agent">The Agent to be notified about included writer.</param>
        /// <param name="writer">The writer to be included.</param>
        void IncludeWriterForAgent(IAgent agent, ExcludedWriter writer);
    }
}
