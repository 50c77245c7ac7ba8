/*
 * List of per-agent job summaries that JobSummaryReportItem holds for a core.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "agentsJobSummaryCollection",
                           ItemName = "agentsJobSummary",
                           Namespace = ManagementNamespace.Namespace)]
    public class AgentJobsSummaryCollection : Collection<AgentJobsSummary>
    {
        public AgentJobsSummaryCollection() { }

        /// <summary>
        /// Copies the source with ToList, so the collection does not follow later changes to it. A
        /// null source throws ArgumentNullException.
        /// </summary>
        public AgentJobsSummaryCollection(IEnumerable<AgentJobsSummary> items) : base(items.ToList())
        {
        
        }
    }
}
