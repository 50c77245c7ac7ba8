/*
 * Serializes cluster resources, including their known subtypes, as a named data-contract
 * collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [CollectionDataContract(Name = "clusterResources", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterResourceCollection : Collection<ClusterResource>
    {
        public ClusterResourceCollection() : base() { }
        /// <summary>
        /// Copies the sequence in order through Add and keeps duplicates. A null sequence throws
        /// when enumerated.
        /// </summary>
        public ClusterResourceCollection(IEnumerable<ClusterResource> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
