/*
 * Selects repositories by name for a repository report over the inherited time window; the name
 * list starts empty rather than null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Replay.Reporting.Contracts.Parameters
{
    public class RepositoryReportDataDescription : ReportDataDescription
    {
        public RepositoryReportDataDescription()
        {
            RepositoryNames = new Collection<string>();
        }

        public IEnumerable<string> RepositoryNames { get; set; }
    }
}
