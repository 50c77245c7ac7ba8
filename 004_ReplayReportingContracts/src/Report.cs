/*
 * Job report made of ReportItem entries. The sequence constructor copies its input into a new
 * ReportItemsCollection. The private setter means Items is assigned only by a constructor or the
 * serializer.
 */
namespace Replay.Reporting.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Replay.Reporting.Contracts.SummaryReport;

    [DataContract(Name = "report", Namespace = ManagementNamespace.Namespace)]
    public class Report : IReport<ReportItem>
    {
        public Report()
        {
            Items = new ReportItemsCollection();
        }

        public Report(IEnumerable<ReportItem> items)
        {
            Items = new ReportItemsCollection(items);
        }

        [DataMember(Name = "items")]
        public ReportItemsCollection Items { get; private set; }

        /// <summary>
        /// Explicit implementation that gives IReport&lt;ReportItem&gt; callers the same collection
        /// as a plain sequence.
        /// </summary>
        IEnumerable<ReportItem> IReport<ReportItem>.Items
        {
            get { return Items; }
        }
    }
}
