using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// A collection type used only for service contracts that extends the collection type.
    /// </summary>
    [CollectionDataContract(Name = "repositoryReportCollection", ItemName = "repositoryReportItem", Namespace = "http://reporting.example/management/api/2010/05")]
    public class DvmRepositoryReportCollection : Collection<DvmRepositoryReportItem>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DvmRepositoryReportCollection()
        {
        }

        /// <summary>
        /// Constructor creating a collection from existing items.
        /// </summary>
        public DvmRepositoryReportCollection(IEnumerable<DvmRepositoryReportItem> items) : base(items.ToList())
        {
        }
    }
}
