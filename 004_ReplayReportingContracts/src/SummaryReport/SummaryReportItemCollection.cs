using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// Represents a collection of changes across multiple machines.
    /// </summary>
    [CollectionDataContract(Name = "summaryReportItemCollection", ItemName = "summaryReportItem", Namespace = "http://reporting.example/management/api/2010/05")]
    public class SummaryReportItemCollection : Collection<SummaryReportItem>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SummaryReportItemCollection()
        {
        }

        /// <summary>
        /// Constructor creating a collection from an existing items.
        /// </summary>
        /// <param name="items"></param>
        public SummaryReportItemCollection(IEnumerable<SummaryReportItem> items) : base(items.ToList())
        {
        }
    }
}
