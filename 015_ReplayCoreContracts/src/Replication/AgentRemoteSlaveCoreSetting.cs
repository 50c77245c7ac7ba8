using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication.Pairing;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Replication state of one agent toward one target core.
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentRemoteSlaveCoreSetting", Namespace = Constants.ManagementNamespace)]
    public class AgentRemoteSlaveCoreSetting
    {
        /// <summary>
        /// The unique ID of the remote slave Core that we're replicating a given agent to
        /// </summary>
        [DataMember(Name = "remoteSlaveCoreId")]
        public Guid RemoteSlaveCoreId { get; set; }

        /// <summary>
        /// The timestamp of most recent recovery point that we replicated to a given remote slave Core.
        /// </summary>        
        [DataMember(Name = "lastReplicatedRecoveryPointTimestamp")]
        public DateTime LastReplicatedRecoveryPointTimestamp { get; set; }

        /// <summary>
        /// Gets or sets last timestamp of seed export
        /// </summary>
        [DataMember(Name="lastSeededRecoveryPointTimestamp")]
        public DateTime LastSeededRecoveryPointTimestamp { get; set; }

        /// <summary>
        /// Pairing state of this agent with the target core.
        /// </summary>
        [DataMember(Name = "agentPairingState")]
        public ReplicationPairingState AgentPairingState { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// When true, replication of this agent to this core is paused.
        /// </summary>
        [DataMember(Name = "pauseReplication")]
        public bool PauseReplication { get; set; }
    }
}
