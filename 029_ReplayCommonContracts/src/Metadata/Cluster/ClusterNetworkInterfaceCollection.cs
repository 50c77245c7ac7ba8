/*
 * Serializes cluster network interfaces as a named data-contract collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [CollectionDataContract(Name = "clusterNetworkInterfaces", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNetworkInterfaceCollection : Collection<ClusterNetworkInterface>
    {
        public ClusterNetworkInterfaceCollection() : base() { }
        /// <summary>
        /// Copies the sequence in order through Add and keeps duplicates. A null sequence throws
        /// when enumerated.
        /// </summary>
        public ClusterNetworkInterfaceCollection(IEnumerable<ClusterNetworkInterface> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
