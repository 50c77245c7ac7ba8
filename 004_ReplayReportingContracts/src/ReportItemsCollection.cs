/*
 * Serializable list of ReportItem objects, used as Report.Items.
 */
namespace Replay.Reporting.Contracts
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "reportItemsCollection",
                            ItemName = "reportItem",
                            Namespace = ManagementNamespace.Namespace)]
    public class ReportItemsCollection : Collection<ReportItem>
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref = "ReportItemsCollection" /> class.
        /// </summary>
        public ReportItemsCollection()
        {
        }

        /// <summary>
        /// ToList copies the source into a new list before wrapping it, so later changes to the
        /// source are not reflected here. A null source throws ArgumentNullException.
        /// </summary>
        public ReportItemsCollection(IEnumerable<ReportItem> items)
            : base(items.ToList())
        {
        }
    }
}
