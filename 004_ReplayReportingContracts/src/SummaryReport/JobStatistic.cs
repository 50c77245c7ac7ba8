/*
 * Counts of succeeded, failed and canceled jobs. They are used per agent in AgentReportItem and
 * NostalgiaReportItem.AgentStatistics, and per job type in ExtendedJobStatistic.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Runtime.Serialization;

    [DataContract(Name = "jobStatistic", Namespace = ManagementNamespace.Namespace)]
    public class JobStatistic
    {
        [DataMember(Name = "succeededJobs")]
        public int SucceededJobs { get; set; }
        
        [DataMember(Name = "failedJobs")]
        public int FailedJobs { get; set; }

        [DataMember(Name = "canceledJobs")]
        public int CanceledJobs { get; set; }
    }
}
