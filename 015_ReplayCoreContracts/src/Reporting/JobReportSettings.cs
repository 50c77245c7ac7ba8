/*
 * Base class for job report settings. It holds the job type filter and the failure and preview
 * flags. The report kind comes from the failure flag and one of two kinds supplied by subclasses.
 * Its description adds the job types and a preview line.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "jobReportDataRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class JobReportSettings : ReportSettings
    {
        [DataMember(Name = "jobTypes")]
        public BackgroundJobTypeCollection JobTypes { get; set; }

        [DataMember(Name = "isFailureReport")]
        public bool IsFailureReport { get; set; }

        /// <summary>
        /// This contract name is capitalized, unlike the other members, so serialized data must use
        /// "IsPreview".
        /// </summary>
        [DataMember(Name = "IsPreview")]
        public bool IsPreview { get; set; }

        protected JobReportSettings()
        {
            JobTypes = new BackgroundJobTypeCollection();
        }

        protected abstract ReportKind GeneralReportKind { get; }
        protected abstract ReportKind FailureReportKind { get; }

        /// <summary>
        /// Sealed, so subclasses choose kinds only through the two abstract properties; for
        /// example, CoreJobReportSettings with IsFailureReport true yields CoreFailureReport.
        /// </summary>
        public sealed override ReportKind ReportKind
        {
            get { return IsFailureReport ? FailureReportKind : GeneralReportKind; }
        }

        protected override StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            description.AppendCollection("Job types", JobTypes)
                .AppendTab().AppendFormat(CultureInfo.InvariantCulture, "Is preview: {0}{1}", IsPreview, Environment.NewLine);
            return description;
        }
    }
}
