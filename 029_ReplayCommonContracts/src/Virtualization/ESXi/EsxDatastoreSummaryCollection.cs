/*
 * Collection contract for datastore summaries, written as 'datastore' items inside 'datastores'.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;
    using Replay.Common.Contracts.CollectionAlgorithms;

    [CollectionDataContract(Name = "datastores", ItemName = "datastore", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxDatastoreSummaryCollection : Collection<EsxDatastoreSummary>
    {
        /// <summary>
        /// Parameterless form, used by EsxComputeResourceSummary's constructor and by
        /// deserialization.
        /// </summary>
        public EsxDatastoreSummaryCollection()
        {
        }

        /// <summary>
        /// Fills the new collection by passing the whole sequence to the AddRange extension from
        /// CollectionAlgorithms.
        /// </summary>
        public EsxDatastoreSummaryCollection(IEnumerable<EsxDatastoreSummary> datastoreSummaries)
        {
            this.AddRange(datastoreSummaries);
        }
    }
}
