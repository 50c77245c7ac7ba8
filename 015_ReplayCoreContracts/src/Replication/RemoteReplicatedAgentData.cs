/*
 * Bundles an agent's metadata and summary metadata for replication. It also builds the name of the
 * backup setting under which this data is kept for an agent.
 */
using Replay.Common.Contracts.Metadata;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "remoteReplicatedAgentData", Namespace = Constants.ManagementNamespace)]
    public class RemoteReplicatedAgentData
    {
        private const string BackupSettingNameEnding = "_agentData";

        /// <summary>
        /// Both metadata objects are created empty, so a new instance never exposes null metadata.
        /// </summary>
        public RemoteReplicatedAgentData()
        {
            AgentMetadata = new AgentMetadata();
            AgentSummaryMetadata = new AgentSummaryMetadata();
        }

        /// <summary>
        /// The agent metadata.
        /// </summary>
        [DataMember(Name = "agentMetadata")]
        public AgentMetadata AgentMetadata { get; set; }

        /// <summary>
        /// The agent summary metadata.
        /// </summary>
        [DataMember(Name = "agentSummaryMetadata")]
        public AgentSummaryMetadata AgentSummaryMetadata { get; set; }

        /// <summary>
        /// Appends the fixed suffix to the id: "abc" gives "abc_agentData", and a null id gives
        /// just "_agentData".
        /// </summary>
        public static string GetBackupSettingName(string agentId)
        {
            return agentId + BackupSettingNameEnding;
        }
    }
}
