using System;
using System.Threading;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.ServiceHost;
using Replay.Core.Contracts.Clusters;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.HyperV.Agents;
using Replay.Core.Contracts.PushInstall;
using Replay.Core.Contracts.VSphere;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the agent validation helper.
    /// </summary>
    public interface IAgentsValidationHelper
    {
        /// <summary>
        /// Validates agent creation agent parameters.
        /// </summary>
        /// <param name="agentDescriptor">The Agent descriptor.</param>
        /// <param name="agentStorageConfiguration">Agent storage configuration.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void ValidateAgentCreationParameters(AgentDescriptor agentDescriptor, AgentProtectionStorageConfiguration agentStorageConfiguration, CancellationToken cancellationToken);

        /// <summary>
        /// Verifies that given display name is valid.
        /// </summary>
        /// <param name="displayName">The display name to verify.</param>
        void VerifyAgentDisplayName(string displayName);

        /// <summary>
        /// Validate Agent push install machine.
        /// </summary>
        /// <param name="machine">Machine to validate.</param>
        void ValidateAgentPushInstallMachine(PushInstallMachine machine);

        /// <summary>
        /// Checks Agent metadata credentials
        /// </summary>
        /// <param name="agent">Agent to check metadata credentials for.</param>
        /// <param name="metadataCredentials">Credentials connected Agents must use for connecting to Agent.
        /// Pass null value to keep old credentials or connected Agent.</param>
        /// <param name="currentMetadataCredentials">Metadata credentials
        /// currently being in use by the Core.
        /// Used for old Agents only to check if Agent is able to accept new credentials.
        /// If that parameter is null, Agent Current Credentials are fetched.</param>
        void CheckAgentMetadataCredentials(IProtectedAgent agent, MetadataCredentials metadataCredentials,
            MetadataCredentials currentMetadataCredentials);

        /// <summary>
        /// Validates Agent creation parameters for Agent deploy
        /// </summary>
        /// <param name="agentDescriptor">Agent descriptor</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Agent Id</returns>
        Guid ValidateAgentCreationParametersForDeploy(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Validates Agent protect ability. Validation is similar to pairing error check.
        /// </summary>
        /// <param name="agentDescriptor">Agent descriptor</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        AgentPairingCheckResult ValidateAgentProtectionAbility(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Validates cluster protect ability
        /// </summary>
        /// <param name="agentDescriptor">Agent descriptor</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        ClusterPairingCheckResult ValidateClusterProtectionAbility(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

        /// <summary>
        /// Verify metadata credentials for agents should be set i.e. core supports v7.
        /// </summary>
        /// <param name="metadataCredentials">Credentials connected Agents must use for connecting to Agent.
        /// Could be null for new agents.
        /// </param>
        /// <param name="agentFeatures">Agent features</param>
        void VerifyOldAgentsMetadataCredentials(MetadataCredentials metadataCredentials, AgentFeatures agentFeatures);

        /// <summary>
        /// Verify metadata credentials for agents should be set i.e. core supports v7.
        /// </summary>
        /// <param name="metadataCredentials">Credentials connected Agents must use for connecting to Agent.
        /// Could be null for new agents.
        /// </param>
        /// <param name="agentId">The Agent Id.</param>
        void VerifyOldAgentsMetadataCredentials(string agentId, MetadataCredentials metadataCredentials);
        
        /// <summary>
        /// Verifies that there are no Agents with the same IP address for the Agents
        /// that can not be protected simultaneously (e.g. SharePoint and MSSQL).
        /// </summary>
        /// <param name="agentsIdentifiers">Agent's identifiers.</param>
        void ValidateSelfProtectRestriction(StringCollection agentsIdentifiers);
    }
}
