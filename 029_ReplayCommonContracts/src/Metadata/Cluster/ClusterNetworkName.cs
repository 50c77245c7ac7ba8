/*
 * Describes a network name cluster resource, adding the DNS name, network name, object GUID and
 * creating domain controller to the common ClusterResource fields. ClusterResource lists it as a
 * known type.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterNetworkName", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNetworkName : ClusterResource
    {
        [DataMember(Order = 1)]
        public string CreatingDomainController { get; set; }

        [DataMember(Order = 2)]
        public string DnsName { get; set; }

        [DataMember(Order = 4)]
        public string NetworkName { get; set; }

        [DataMember(Order = 5)]
        public Guid ObjectGuid { get; set; }
    }
}
