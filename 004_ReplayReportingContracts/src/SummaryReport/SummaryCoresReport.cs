/*
 * Wraps summary report items in a serializable collection and exposes them both as that collection
 * and, through the explicit interface member, as a plain sequence. Both constructors must set
 * Items, since its setter is private.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Convert = System.Convert;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// Report.
    /// </summary>
    [DataContract(Name = "summaryReport", Namespace = "http://reporting.example/management/api/2010/05")]
    public class SummaryCoresReport : IReport<SummaryReportItem>
    {
        #region properties

        /// <summary>
        /// Gets or sets the report items.
        /// </summary>
        [DataMember(Name = "items")]
        public SummaryReportItemCollection Items { get; private set; }

        /// <summary>
        /// Returns the same collection instance, so interface callers also see items added later.
        /// </summary>
        IEnumerable<SummaryReportItem> IReport<SummaryReportItem>.Items
        {
            get { return Items; }
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SummaryCoresReport()
        {
            Items = new SummaryReportItemCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item"></param>
        public SummaryCoresReport(SummaryReportItem item)
        {
            // Passing one item gives a collection with Count 1; a null item is stored as an
            // element, not rejected.
            Items = new SummaryReportItemCollection(new[] {item});
        }

    }
}
