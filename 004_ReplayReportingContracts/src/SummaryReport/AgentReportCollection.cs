/*
 * List of per-agent report items, used as NostalgiaReportItem.AgentReports.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "agentReportCollection",
                            ItemName = "agentReportItem",
                            Namespace = ManagementNamespace.Namespace)]
    public class AgentReportCollection : Collection<AgentReportItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentReportCollection"/> class.
        /// </summary>
        public AgentReportCollection()
        {
        }

        /// <summary>
        /// ToList takes a snapshot of the items in a new list that the collection wraps. Both
        /// NostalgiaReportItem constructors pass their agentReports directly here, so a null
        /// argument throws ArgumentNullException.
        /// </summary>
        public AgentReportCollection(IEnumerable<AgentReportItem> items) : base(items.ToList())
        {
        }
    }
}
