using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// The request for the agent repair service method
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "repairAgentRequest")]
    public class RepairAgentRequest
    {
        /// <summary>
        /// The protected machine's descriptor
        /// </summary>
        [DataMember(Name = "descriptor")]
        public AgentDescriptor Descriptor { get; set; }

        /// <summary>
        /// The new protection settings
        /// </summary>
        [DataMember(Name = "agentProtectionConfiguration")]
        public AgentProtectionConfiguration AgentProtectionConfiguration { get; set; }

        /// <summary>
        /// The storage operations configuration used by the storage agent
        /// </summary>
        [DataMember(Name = "agentStorageConfiguration")]
        public AgentProtectionStorageConfiguration AgentStorageConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the schedule of operations of Agent
        /// </summary>
        [DataMember(Name = "schedule")]
        public VolumeScheduleUpdateRequest Schedule { get; set; }

        /// <summary>
        /// Specifies whether to keep the old recovery points or delete them
        /// </summary>
        [DataMember(Name = "keepOldSettings")]
        public bool KeepOldSettings { get; set; }

        /// <summary>
        /// Gets or sets flag whether to pause protection after repair
        /// </summary>
        [DataMember(Name = "pauseProtection")]
        public bool PauseProtection { get; set; }

        /// <summary>
        /// Gets or sets flag whether to delete old recovery points after repair
        /// </summary> 
        [DataMember(Name = "deleteOldRecoveryPoints")]
        public bool DeleteOldRecoveryPoints { get; set; }
    }
}
