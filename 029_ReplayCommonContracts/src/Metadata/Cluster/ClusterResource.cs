/*
 * Base contract for cluster resources, carrying the name, characteristics, status, restart action,
 * state, description, type, owner node and dependency names. Subtypes add resource-specific fields
 * and travel through collections typed as ClusterResource.
 */
using Replay.Common.Contracts.CollectionDataContracts;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// Lets DataContractSerializer accept these six subtypes where ClusterResource is declared. A
    /// new subtype must be listed here, or serializing it inside a resource collection fails.
    /// </summary>
    [KnownType(typeof(ClusterDisk))]
    [KnownType(typeof(ClusterIpAddress))]
    [KnownType(typeof(ClusterNetworkName))]
    [KnownType(typeof(Exchange.ExchangeClusterStore))]
    [KnownType(typeof(Sql.SqlVirtualInstance))]
    [KnownType(typeof(Sql.SqlAvailabilityGroup))]
    [DataContract(Name = "clusterResource", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterResource
    {
        /// <summary>
        /// Dependencies starts empty only for instances built in code, because the serializer does
        /// not run this constructor.
        /// </summary>
        public ClusterResource()
        {
            this.Dependencies = new StringCollection();
        }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public ClusterCharacteristics Characteristics { get; set; }

        [DataMember(Order = 13)]
        public string ResourceSpecificStatus { get; set; }

        [DataMember(Order = 14)]
        public ClusterResourceRestartAction RestartAction { get; set; }

        [DataMember(Order = 17)]
        public ClusterResourceState State { get; set; }

        [DataMember(Order = 18)]
        public string Description { get; set; }

        [DataMember(Order = 19)]
        public string ResourceType { get; set; }

        [DataMember(Order = 20)]
        public string OwnerNodeName { get; set; }

        [DataMember(Order = 21)]
        [SuppressMessage("Microsoft.Globalization", "CA1820:test", Justification = "Need to look at this, because the 'string collection' isn't _really_ a string.")]
        public StringCollection Dependencies { get; set; }
    }
}
