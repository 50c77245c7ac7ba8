using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Storage usage for one agent, sent as "agentStorageUsage". TotalBytesProtected is a ulong, so
    /// it can never go negative.
    /// </summary>
    [DataContract(Name = "agentStorageUsage", Namespace = Constants.ManagementNamespace)]
    public class AgentStorageUsageSummary
    {
        /// <summary>
        /// The guid for the master core this agent is protecting too.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// The host name for the agent
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// The display name for the agent
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// The number of recovery points for a given agent id
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        /// <summary>
        /// Gets or sets oldest recovery point timestamp.
        /// </summary>
        [DataMember(Name = "oldestRpTimestamp")]
        public DateTime OldestRecoveryPointTimestamp { get; set; }

        /// <summary>
        /// Gets or sets newest recovery point timestamp.
        /// </summary>
        [DataMember(Name = "newestRpTimestamp")]
        public DateTime NewestRecoveryPointTimestamp { get; set; }

        /// <summary>
        /// The total number of bytes being protected by this agent
        /// </summary>
        [DataMember(Name = "totalBytesProtected")]
        public ulong TotalBytesProtected { get; set; }
    }
}
