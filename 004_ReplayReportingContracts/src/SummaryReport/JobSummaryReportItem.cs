/*
 * Job summary for one core: the core's display name plus a per-agent list of job statistics
 * grouped by job type.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "jobSummaryReportItem", Namespace = ManagementNamespace.Namespace)]
    public class JobSummaryReportItem
    {
        [DataMember(Name = "coreDisplayName")]
        public String CoreDisplayName { get; set; }

        [DataMember(Name = "jobSummaryInAgentContext")]
        public AgentJobsSummaryCollection JobSummaryInAgentContext { get; set; }
    }
}
