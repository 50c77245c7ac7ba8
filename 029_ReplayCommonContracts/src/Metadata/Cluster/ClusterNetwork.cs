/*
 * Holds one cluster network's name, address and mask, its role and state, and its IPv4 and IPv6
 * addresses with their prefix lengths, serialized in the shared contract namespace.
 */
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterNetwork", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNetwork
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string Address { get; set; }

        [DataMember(Order = 3)]
        public string AddressMask { get; set; }

        /// <summary>
        /// The class never creates these four lists, so each stays null until it is assigned or
        /// supplied by the payload. Addresses and prefix lengths are kept in separate lists.
        /// </summary>
        [DataMember(Order = 5)]
        public StringCollection IPv4Addresses { get; set; }

        [DataMember(Order = 6)]
        public StringCollection IPv4PrefixLengths { get; set; }

        [DataMember(Order = 7)]
        public StringCollection IPv6Addresses { get; set; }

        [DataMember(Order = 8)]
        public StringCollection IPv6PrefixLengths { get; set; }

        [DataMember(Order = 10)]
        public ClusterNetworkRole Role { get; set; }

        [DataMember(Order = 11)]
        public ClusterObjectState State { get; set; }
    }
}
