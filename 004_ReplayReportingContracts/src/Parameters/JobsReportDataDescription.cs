/*
 * Holds the selection for a jobs report, with the same filters as the job summary selection plus
 * an IsPreview flag; the constructor starts each list empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Replay.Reporting.Contracts.Parameters
{
    public class JobsReportDataDescription : ReportDataDescription
    {
        /// <summary>
        /// Empty lists let callers enumerate without null checks, but the public setters can still
        /// replace them with null.
        /// </summary>
        public JobsReportDataDescription()
        {
            CoreNames = new Collection<string>();
            MissingReports = new Collection<MissingReportDetails>();
            AgentNames = new Collection<string>();
            JobTypes = new Collection<string>();
            Labels = new Collection<string>();
        }

        public IEnumerable<string> AgentNames { get; set; }
        public IEnumerable<string> JobTypes { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public Nullable<bool> MachineIndependent { get; set; }
        public bool IsPreview { get; set; }
        public IEnumerable<string> CoreNames { get; set; }
        public IEnumerable<MissingReportDetails> MissingReports { get; set; }
    }
}
