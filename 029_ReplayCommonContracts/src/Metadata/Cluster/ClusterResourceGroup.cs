/*
 * Describes a cluster resource group: its name, anti-affinity class names, failback flag,
 * characteristics, group type and state.
 */
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// Lets the Exchange and SQL virtual server subtypes be serialized where ClusterResourceGroup
    /// is declared, for example inside a group collection.
    /// </summary>
    [KnownType(typeof(Replay.Common.Contracts.Metadata.Exchange.ExchangeVirtualServer))]
    [KnownType(typeof(Sql.SqlVirtualServer))]
    [DataContract(Name = "clusterResourceGroup", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterResourceGroup
    {
        /// <summary>
        /// AntiAffinityClassNames starts empty only for groups built in code.
        /// </summary>
        public ClusterResourceGroup()
        {
            AntiAffinityClassNames = new StringCollection();
        }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public StringCollection AntiAffinityClassNames { get; set; }

        [DataMember(Order = 3)]
        public bool AutoFailbackType { get; set; }

        [DataMember(Order = 4)]
        public ClusterCharacteristics Characteristics { get; set; }

        [DataMember(Order = 5)]
        public ClusterResourceGroupType GroupType { get; set; }

        [DataMember(Order = 9)]
        public ClusterResourceGroupState State { get; set; }

    }
}
