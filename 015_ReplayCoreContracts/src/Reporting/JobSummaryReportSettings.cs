/*
 * Settings for a job summary report, narrowed by lists of agent IDs, label IDs and job types.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "jobSummaryReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class JobSummaryReportSettings : ReportSettings
    {
        /// <summary>
        /// Every filter starts as an empty collection, so new instances have no null filters. A
        /// data contract deserializer does not run this constructor, so members missing from a
        /// payload stay null.
        /// </summary>
        public JobSummaryReportSettings()
        {
            AgentIds = new GuidCollection();
            JobTypes = new BackgroundJobTypeCollection();
            LabelIds = new GuidCollection();
        }

        public override ReportKind ReportKind => ReportKind.JobSummaryReport;

        [DataMember(Name = "agentIds")]
        public GuidCollection AgentIds { get; set; }

        [DataMember(Name = "labelIds")]
        public GuidCollection LabelIds { get; set; }

        [DataMember(Name = "jobTypes")]
        public BackgroundJobTypeCollection JobTypes { get; set; }
    }
}
