/*
 * Holds one agent's replication settings for data-contract serialization: a setting entry per
 * remote slave core, a priority, summary information about the remote core, and the agent's
 * replicated name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication.Pairing;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "agentReplicationSettings", Namespace = Constants.ManagementNamespace)]
    public class AgentReplicationSettings
    {
        /// <summary>
        /// Starts with an empty per-slave-core collection, so code that builds new settings can add
        /// entries without a null check.
        /// </summary>
        public AgentReplicationSettings()
        {
            AgentRemoteSlaveCoreSettings = new AgentRemoteSlaveCoreSettingsCollection();
        }

        [DataMember(Name = "agentRemoteSlaveCoreSettings")]
        public AgentRemoteSlaveCoreSettingsCollection AgentRemoteSlaveCoreSettings { get; set; }

        [DataMember(Name = "priority")]
        public AgentReplicationPriority Priority { get; set; }

        [DataMember(Name = "remoteCoreSummaryInfo")]
        public RemoteCoreSummaryInfo RemoteCoreSummaryInfo { get; set; }

        [DataMember(Name = "replicatedAgentName")]
        public string ReplicatedAgentName { get; set; }
    }
}
