/*
 * Holds the selection for a summary report: the inherited time window, filter lists of core names,
 * agent names and labels, and details of missing core reports.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Replay.Reporting.Contracts.Parameters
{
    public class SummaryReportDataDescription : ReportDataDescription
    {
        /// <summary>
        /// Unlike the job selections, there is no job type list here.
        /// </summary>
        public SummaryReportDataDescription()
        {
            CoreNames = new Collection<string>();
            MissingReports = new Collection<MissingReportDetails>();
            AgentNames = new Collection<string>();
            Labels = new Collection<string>();
        }

        public IEnumerable<string> CoreNames { get; set; }
        public IEnumerable<MissingReportDetails> MissingReports { get; set; }
        public IEnumerable<string> AgentNames { get; set; }
        public IEnumerable<string> Labels { get; set; }
    }
}
