using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Information of recovery points of an agent
    /// </summary>
    [DataContract(Name = "agentRecoveryPoints", Namespace = HttpApiVersions.v20100501)]
    [KnownType(typeof(AgentRecoveryPointsDetails))]
    public class AgentRecoveryPointsInfo
    {
        /// <summary>
        /// Id of the Agent
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Display name of the agent
        /// </summary>
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>
        /// Flag representing if Agent is known
        /// </summary>
        [DataMember(Name = "agentKnown")]
        public bool AgentKnown { get; set; }

        /// <summary>
        /// Flag indicating if the agent is an EC2 instance.
        /// </summary>
        [DataMember(Name = "isEC2Instance")]
        public bool IsEC2Instance { get; set; }

        /// <summary>
        /// Number of recovery points this agent on the server.
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        /// <summary>
        /// Amount of data being protected for this agent.
        /// </summary>
        [DataMember(Name = "protectedDataBytes")]
        public ulong ProtectedDataBytes { get; set; }

        /// <summary>
        /// Date-time of the newest recovery point of this agent.
        /// </summary>
        [DataMember(Name = "newestTimeStamp")]
        public DateTime NewestDateTimestamp { get; set; }

        /// <summary>
        /// Date-time of the oldest recovery point of this agent.
        /// </summary>
        [DataMember(Name = "oldestTimeStamp")]
        public DateTime OldestDateTimestamp { get; set; }

        /// <summary>
        /// Primary repository holding the RecoveryPoints.
        /// </summary>
        [DataMember(Name = "repositorySummaryInfo")]
        public RepositorySummaryInfo RepositorySummaryInfo { get; set; }

        /// <summary>
        /// Secondary repository holding the RecoveryPoints.
        /// </summary>
        [DataMember(Name = "secondaryRepositorySummaryInfo")]
        public RepositorySummaryInfo SecondaryRepositorySummaryInfo { get; set; }

        /// <summary>
        /// Repository master key and per Volume level indicator
        /// </summary>
        [DataMember(Name = "isEncryptedByRepository")]
        public bool IsEncryptedByRepository { get; set; }

        /// <summary>
        /// Determines whether RecoveryPoints exist with Exchange metadata
        /// </summary>
        [DataMember(Name = "hasRecoveryPointsWithExchange")]
        public bool HasRecoveryPointsWithExchange { get; set; }
    }
}
