/*
 * Abstract root of all report settings. KnownType lists the subclasses the data contract
 * serializer accepts in place of this type. The description starts with a newline and a
 * tab-indented localized report kind line, then the subclass details, and optionally a time frame
 * line.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Replay.Core.Contracts.Reporting.Extensions;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [KnownType(typeof(JobReportSettings))]
    [KnownType(typeof(CoreJobReportSettings))]
    [KnownType(typeof(AgentJobReportSettings))]
    [KnownType(typeof(SummaryReportSettings))]
    [KnownType(typeof(RepositoryReportSettings))]
    [KnownType(typeof(JobSummaryReportSettings))]
    [KnownType(typeof(EventsGridExportSettings))]
    [KnownType(typeof(NostalgiaReportSettings))]
    [DataContract(Name = "reportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class ReportSettings
    {
        public abstract ReportKind ReportKind { get; }

        /// <summary>
        /// Sealed, so the text of every subclass comes from ComposeDescription and differs only
        /// through AppendDescriptionDetails.
        /// </summary>
        public sealed override string ToString()
        {
            return ComposeDescription().ToString();
        }

        public string ToStringWithTimeframe(DateTime startTime, DateTime endTime)
        {
            // A new description is composed on each call; the extra tab indents the time frame
            // line to match the other lines.
            return ComposeDescription().AppendTab().AppendTimeframe(startTime, endTime).ToString();
        }

        protected virtual StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            return description;
        }

        private StringBuilder ComposeDescription()
        {
            var description = new StringBuilder(Environment.NewLine)
                .AppendTab().AppendFormat(CultureInfo.InvariantCulture, "Report kind: {0}{1}", ReportKind.ToLocalizedString(), Environment.NewLine);

            AppendDescriptionDetails(description);

            return description;
        }
    }
}
