/*
 * Describes one cluster node: its name, Windows version and build, state, FQDN, IP addresses and
 * the state of the agent service on it. Addresses is computed on each read and is not a data
 * member, so it is never serialized, and edits to the returned list change nothing on the node.
 */
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.WmiApi.Services;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "clusterNode", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterNode
    {
        /// <summary>
        /// IPAddresses starts empty only for nodes built in code; a deserialized node gets what the
        /// payload carries.
        /// </summary>
        public ClusterNode()
        {
            this.IPAddresses = new IPAddressesCollection();
        }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public WindowsVersion Version { get; set; }

        [DataMember(Order = 3)]
        public uint BuildNumber { get; set; }

        [DataMember(Order = 5)]
        public string InstanceId { get; set; }

        [DataMember(Order = 6)]
        public ClusterNodeState State { get; set; }

        [DataMember(Order = 7)]
        public string CSDVersion { get; set; }

        [DataMember(Order = 8)]
        public string FQDN { get; set; }

        [DataMember(Order = 9)]
        public IPAddressesCollection IPAddresses { get; set; }

        [DataMember(Order = 10)]
        public string AccessibleAddress { get; set; }

        [DataMember(Order = 11)]
        public State AgentServiceState { get; set; }

        [DataMember(Order = 12)]
        public bool IsAgentUsingNonDefaultPort { get; set; }

        public ICollection<string> Addresses
        {
            get
            {
                List<string> addresses = new List<string>();
                if (!string.IsNullOrWhiteSpace(this.Name))
                {
                    addresses.Add(this.Name);
                }
                if (!string.IsNullOrWhiteSpace(this.FQDN))
                {
                    addresses.Add(this.FQDN);
                }
                if (this.IPAddresses != null && this.IPAddresses.Any())
                {
                    addresses.AddRange(this.IPAddresses.Where(address => !string.IsNullOrWhiteSpace(address.Address)).Select(address => address.Address));
                }
                return addresses;
            }
        }

    }
}
