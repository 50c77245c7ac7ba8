namespace Replay.Reporting.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "reportItem", Namespace = ManagementNamespace.Namespace)]
    public class ReportItem : BaseReportItem
    {
        /// <summary>
        /// Old clients read only AgentId and Agent; BackwardCompatibilityHelper moves values
        /// between these and AgentIds and AgentNames.
        /// </summary>
        [Obsolete("This is for API compatibility. Use AgentIds instead")]
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [Obsolete("This is for API compatibility. Use AgentNames instead")]
        [DataMember(Name = "agent")]
        public String Agent { get; set; }

        /// <summary>
        /// Gets or sets the agent ids.
        /// </summary>
        /// <value>
        /// The agent ids.
        /// </value>
        [DataMember(Name = "agentIds")]
        public IEnumerable<Guid> AgentIds { get; set; }

        /// <summary>
        /// Gets or sets the name of the agent.
        /// </summary>
        /// <value>
        /// The name of the agent.
        /// </value>
        [DataMember(Name = "agentNames")]
        public IEnumerable<String> AgentNames { get; set; }

        [DataMember(Name = "jobType")]
        public string JobType { get; set; }

        [DataMember(Name = "summary")]
        public String Summary { get; set; }

        [DataMember(Name = "status")]
        public JobStatus Status { get; set; }

        [DataMember(Name = "elapsedTime")]
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// The amount of work is stated in WorkUnit; the number has no meaning without it.
        /// </summary>
        [DataMember(Name = "totalWork")]
        public ulong TotalWork { get; set; }

        [DataMember(Name = "workUnit")]
        public string WorkUnit { get; set; }
    }
}
