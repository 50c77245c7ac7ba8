/*
 * Describes one cluster network interface: its name, adapter, address, device identity,
 * availability, DHCP flag, IPv4 and IPv6 address lists, state, and the network and node it belongs
 * to.
 */
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterNetworkInterface", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNetworkInterface
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string Adapter { get; set; }

        [DataMember(Order = 4)]
        public string Address { get; set; }

        [DataMember(Order = 5)]
        public DeviceAvailabilityState Availability { get; set; }

        [DataMember(Order = 6)]
        public string DeviceId { get; set; }

        [DataMember(Order = 7)]
        public bool DhcpEnabled { get; set; }

        /// <summary>
        /// There is no constructor, so both address lists are null until they are set or
        /// deserialized from a payload that contains them.
        /// </summary>
        [DataMember(Order = 8)]
        public StringCollection Ipv4Addresses { get; set; }

        [DataMember(Order = 9)]
        public StringCollection Ipv6Addresses { get; set; }

        [DataMember(Order = 10)]
        public string Network { get; set; }

        [DataMember(Order = 11)]
        public string Node { get; set; }

        [DataMember(Order = 12)]
        public ClusterObjectState State { get; set; }
    }
}
