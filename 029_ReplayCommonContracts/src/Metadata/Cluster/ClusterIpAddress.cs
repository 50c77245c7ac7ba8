/*
 * Describes an IP address cluster resource, adding the static address and mask, DHCP details, a
 * NetBIOS flag and the owning cluster network to the common ClusterResource fields.
 * ClusterResource lists it as a known type, so an instance stored in a resource collection
 * deserializes back as this subtype.
 */
using Replay.Common.Contracts.Metadata.Network;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterIPAddress", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterIpAddress : ClusterResource
    {
        [DataMember(Order = 1)]
        public string Address { get; set; }

        [DataMember(Order = 2)]
        public string DhcpAddress { get; set; }

        [DataMember(Order = 3)]
        public string DhcpServer { get; set; }

        [DataMember(Order = 4)]
        public string DhcpSubnetMask { get; set; }

        [DataMember(Order = 5)]
        public bool EnableDhcp { get; set; }

        [DataMember(Order = 6)]
        public bool EnableNetBios { get; set; }

        [DataMember(Order = 7)]
        public string ClusterNetwork { get; set; }

        [DataMember(Order = 8)]
        public string SubnetMask { get; set; }
    }
}
