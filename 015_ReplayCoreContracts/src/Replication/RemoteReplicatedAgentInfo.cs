using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Encryption;
using Replay.Core.Contracts.Events.Configuration;
using Replay.Core.Contracts.Exchange;
using Replay.Core.Contracts.LogTruncation;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.Rollup;
using Replay.Core.Contracts.Sql;
using Replay.Core.Contracts.Transfer;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Agent settings sent to the target core when an agent is replicated; every member name is
    /// part of the wire contract.
    /// </summary>
    [DataContract(Name = "remoteReplicatedAgentInfo", Namespace = Constants.ManagementNamespace)]
    public class RemoteReplicatedAgentInfo
    {
        /// <summary>
        /// The replicated agent data has a private setter, so it is created here and only
        /// deserialization replaces it.
        /// </summary>
        public RemoteReplicatedAgentInfo()
        {
            this.RemoteReplicatedAgentData = new RemoteReplicatedAgentData();
        }

        /// <summary>
        /// The agents protection settings.
        /// </summary>
        [DataMember(Name = "agentProtectionSettings")]
        public AgentProtectionSettings AgentProtectionSettings { get; set; }

        /// <summary>
        /// The agent client certificate.
        /// </summary>
        [DataMember(Name = "serializedAgentClientCertificate")]
        public string SerializedAgentClientCertificate { get; set; }

        /// <summary>
        /// Exported encryption key (not null if encryption is enabled).
        /// </summary>
        [DataMember(Name = "encryptionKey", EmitDefaultValue = false)]
        public ExportedKey EncryptionKey { get; set; }

        /// <summary>
        /// The agents protection schedule
        /// </summary>
        [DataMember(Name = "agentProtectionConfiguration")]
        public AgentProtectionConfiguration AgentProtectionConfiguration { get; set; }

        /// <summary>
        /// The agents retention policy
        /// </summary>
        [DataMember(Name = "agentRetentionPolicy")]
        public AgentRetentionPolicy AgentRetentionPolicy { get; set; }

        /// <summary>
        /// The agents sql settings
        /// </summary>
        [DataMember(Name = "agentSqlSettings")]
        public AgentSqlSettings AgentSqlSettings { get; set; }

        /// <summary>
        /// The Exchange Server settings for the agent.
        /// </summary>
        [DataMember(Name = "agentExchangeServerSettings")]
        public AgentExchangeServerSettings AgentExchangeServerSettings { get; set; }

        /// <summary>
        /// Agent log truncation settings.
        /// </summary>
        [DataMember(Name = "logTruncationSettings")]
        public AgentLogTruncationSettings AgentLogTruncationSettings { get; set; }

        /// <summary>
        /// Agent transfer configuration.
        /// </summary>
        [DataMember(Name = "agentTransferConfiguration")]
        public AgentTransferConfiguration AgentTransferConfiguration { get; set; }

        /// <summary>
        /// The agent alert settings.
        /// </summary>
        [DataMember(Name = "agentAlertSettings")]
        [Obsolete("Synchronizing agent alert settings between different target and source versions may lead to the serious problems")]
        public AgentAlertSettings AgentAlertSettings { get; set; }

        /// <summary>
        /// Agent recovery point check setting
        /// </summary>
        [DataMember(Name = "agentRecoveryPointCheckSettings")]
        public AgentRecoveryPointCheckSettings AgentRecoveryPointCheckSettings { get; set; }

        /// <summary>
        /// The remote slave Core that this agent is protecting to.
        /// </summary>
        [DataMember(Name = "remoteReplicatedAgentData")]
        public RemoteReplicatedAgentData RemoteReplicatedAgentData { get; private set; }
    }
}
