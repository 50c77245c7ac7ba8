using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Recovery point summary for one agent on a core. The wire name "remoteAgentRecoveryPoints"
    /// differs from the class name, and so do the timestamp member names.
    /// </summary>
    [DataContract(Name = "remoteAgentRecoveryPoints", Namespace = Constants.ManagementNamespace)]
    public class RemoteAgentRecoveryPointsInfo
    {
        /// <summary>
        /// The unique identifier for the agent
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// The display name for the agent
        /// </summary>
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>
        /// The number of recovery points for a given agent
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        /// <summary>
        /// The timestamp of the newest recovery point on this core for the passed in agent id.
        /// </summary>
        [DataMember(Name = "newestTimeStamp")]
        public DateTime NewestDateTimestamp { get; set; }

        /// <summary>
        /// The timestamp of the oldest recovery point on this core for the passed in agent id.
        /// </summary>
        [DataMember(Name = "oldestTimeStamp")]
        public DateTime OldestDateTimestamp { get; set; }
    }
}
