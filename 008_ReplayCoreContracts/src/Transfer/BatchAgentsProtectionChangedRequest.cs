namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Contains all the agent ids and the mutual protection values
    /// </summary>
    [DataContract(Name = "batchAgentsProtectionPausedRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BatchAgentsProtectionChangedRequest
    {
        /// <summary>
        /// The agent id collection is never null after construction. Its setter is private, so
        /// callers add to it.
        /// </summary>
        public BatchAgentsProtectionChangedRequest()
        {
            this.AgentIds = new AgentIdsStringCollection();
        }

        [DataMember(Name = "agentIds")]
        public AgentIdsStringCollection AgentIds { get; private set; }

        /// <summary>
        /// The wire name says "Paused", but the class covers any protection change. Keep the wire
        /// name for clients.
        /// </summary>
        [DataMember(Name = "pauseType")]
        public ProtectionPauseType PauseType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how long should agents remain paused
        /// </summary>
        [DataMember(Name = "pauseInterval", EmitDefaultValue = false)]
        public TimeSpan? PauseInterval { get; set; }
    }
}
