/*
 * Gives getter-only access to a report's items, typed to a BaseReportItem subtype.
 */
using System.Collections.Generic;

namespace Replay.Reporting.Contracts.SummaryReport
{
    public interface IReport<TItem> where TItem : BaseReportItem
    {
        IEnumerable<TItem> Items { get; }
    }
}
