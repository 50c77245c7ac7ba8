/*
 * Pairs a job type name with its succeeded, failed and canceled counts. JobsStatisticCollection
 * holds a list of these.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "extendedJobStatistic", Namespace = ManagementNamespace.Namespace)]
    public class ExtendedJobStatistic
    {
        [DataMember(Name = "jobType")]
        public String JobType { get; set; }

        [DataMember(Name = "jobsStatistic")]
        public JobStatistic JobsStatistic { get; set; }
    }
}
