/*
 * Serializes cluster resource groups as a named data-contract collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [CollectionDataContract(Name = "clusterResourceGroups", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterResourceGroupCollection : Collection<ClusterResourceGroup>
    {
        public ClusterResourceGroupCollection() : base() { }
        /// <summary>
        /// Copies the sequence in order through Add and keeps duplicates. A null sequence throws
        /// when enumerated.
        /// </summary>
        public ClusterResourceGroupCollection(IEnumerable<ClusterResourceGroup> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
