/*
 * Holds the selection for a job summary report: the inherited time window, filter lists of core
 * names, agent names, job types and labels, and details of missing core reports.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Replay.Reporting.Contracts.Parameters
{
    public class JobSummaryReportDataDescription : ReportDataDescription
    {
        public JobSummaryReportDataDescription()
        {
            CoreNames = new Collection<string>();
            MissingReports = new Collection<MissingReportDetails>();
            AgentNames = new Collection<string>();
            JobTypes = new Collection<string>();
            Labels = new Collection<string>();
        }

        public IEnumerable<string> CoreNames { get; set; }
        public IEnumerable<MissingReportDetails> MissingReports { get; set; }
        public IEnumerable<string> AgentNames { get; set; }
        public IEnumerable<string> JobTypes { get; set; }
        public IEnumerable<string> Labels { get; set; }
        /// <summary>
        /// Null leaves machine independence unspecified, rather than forcing true or false.
        /// </summary>
        public bool? MachineIndependent { get; set; }
    }
}
