using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Details about skipped log truncation 
    /// </summary>
    [DataContract(Name = "agentLogTruncationSkippedDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class AgentLogTruncationSkippedDetailsInfo : AgentLogTruncationDetailsInfo
    {
        /// <summary>
        /// Creates new instance of AgentLogTruncationSkippedDetailsInfo
        /// </summary>
        /// <param name="agentId">Agent id related to log truncation</param>
        /// <param name="reason">Skip reason</param>
        public AgentLogTruncationSkippedDetailsInfo(Guid agentId, string reason)
            : base(agentId)
        {
            // The reason is stored as given, and null is accepted. The serialized contract name
            // starts with a lowercase letter, unlike the base class contract name.
            Reason = reason;
        }

        /// <summary>
        /// Gets or sets reason why truncation was skipped
        /// </summary>
        [DataMember(Name = "reason")]
        public string Reason
        {
            get;
            set;
        }
    }
}
