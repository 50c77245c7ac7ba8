using System.Runtime.Serialization;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.Clusters;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Request which contains the descriptor and the settings of the agent to be added
    /// </summary>
    [DataContract(Name = "addAgentRequest", Namespace = ServiceNS.ManagementService)]
    [KnownType(typeof(AddHyperVServerRequest))]
    [KnownType(typeof(AddClusterRequest))]
    public class AddAgentRequest
    {
        /// <summary>
        /// The descriptor of the agent to be added.
        /// </summary>
        [DataMember(Name = "descriptor")]
        public AgentDescriptor Descriptor { get; set; }

        /// <summary>
        /// The protection settings of the agent to be added.
        /// </summary>
        [DataMember(Name = "agentProtectionConfiguration")]
        public AgentProtectionConfiguration AgentProtectionConfiguration { get; set; }

        /// <summary>
        /// The excluded files settings of the agent to be added.
        /// </summary>
        [DataMember(Name = "excludedFilesSettings")]
        public ExcludedFilesSettings ExcludedFilesSettings { get; set; }

        /// <summary>
        /// Flag indicates that agent protection configuration should be filled with default values during agent autoupdate
        /// </summary>
        [DataMember(Name = "fillWithDefaultProtectionConfiguration")]
        public bool FillWithDefaultProtectionConfiguration { get; set; }

        /// <summary>
        /// Flag indicates that volume name should be check and filled for new or modified agent during autoupdate.
        /// </summary>
        [DataMember(Name = "fillVolumeNamesForDeploy")]
        public bool FillVolumeNamesForDeploy { get; set; }

        /// <summary>
        /// Flag indicates whether to remove old recovery points during adding of existing agent.
        /// </summary>
        [DataMember(Name = "deleteOldRecoveryPoints")]
        public bool DeleteOldRecoveryPoints { get; set; }

        /// <summary>
        /// Flag indicates whether the data transferring traffic between the two servers should be encrypted using SSL
        /// </summary>
        [DataMember(Name = "isTransferEncrypted")]
        public bool IsTransferEncrypted { get; set; }

        /// <summary>
        /// Flag indicates whether Hyper-V VM config files must be saved during export.
        /// </summary>
        [DataMember(Name = "saveHyperVVmConfigurationFiles")]
        public bool SaveHyperVVmConfigurationFiles { get; set; }
        
        /// <summary>
        /// Agent Metadata Gathering settings
        /// </summary>
        [DataMember(Name = "agentMetadataGatheringSettings")]
        public AgentMetadataGatheringSettings AgentMetadataGatheringSettings { get; set; }
    }
}
