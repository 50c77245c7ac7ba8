/*
 * A data-contract collection of related-servers requests, each item named relatedServersRequest,
 * built empty or from a sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [CollectionDataContract(Name = "relatedServersRequestCollection", ItemName = "relatedServersRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RelatedServersRequestCollection : Collection<RelatedServersRequest>
    {
        public RelatedServersRequestCollection()
        {
        }

        /// <summary>
        /// Fills the collection from the sequence through the AddRange extension.
        /// </summary>
        public RelatedServersRequestCollection(IEnumerable<RelatedServersRequest> relatedServersRequest)
        {
            this.AddRange(relatedServersRequest);
        }
    }
}
