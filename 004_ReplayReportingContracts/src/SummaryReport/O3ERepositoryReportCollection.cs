/*
 * List of O3E repository items used by RepositoryReport. The sequence constructor copies its input
 * with ToList and throws on null.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class O3ERepositoryReportCollection : Collection<O3ERepositoryReportItem>
    {
        public O3ERepositoryReportCollection()
        {
        }

        public O3ERepositoryReportCollection(IEnumerable<O3ERepositoryReportItem> items) : base(items.ToList())
        {
        }
    }
}
