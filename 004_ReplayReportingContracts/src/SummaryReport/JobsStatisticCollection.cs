/*
 * Serializable list of per-job-type statistics, written as jobInfo elements and used as
 * AgentJobsSummary.JobsSummary.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "jobsStatisticCollection",
        ItemName = "jobInfo",
        Namespace = ManagementNamespace.Namespace)]
    public class JobsStatisticCollection : Collection<ExtendedJobStatistic>
    {
        public JobsStatisticCollection()
        {
        }

        /// <summary>
        /// ToList copies the items into a new list that the collection wraps. A null argument
        /// throws ArgumentNullException.
        /// </summary>
        public JobsStatisticCollection(IEnumerable<ExtendedJobStatistic> items) : base(items.ToList())
        {
        }
    }
}
