/*
 * Serializes cluster networks as a named data-contract collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [CollectionDataContract(Name = "clusterNetworks", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNetworkCollection : Collection<ClusterNetwork>
    {
        public ClusterNetworkCollection() : base() { }
        /// <summary>
        /// Copies the sequence in order through Add and keeps duplicates. A null sequence throws
        /// when enumerated.
        /// </summary>
        public ClusterNetworkCollection(IEnumerable<ClusterNetwork> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
