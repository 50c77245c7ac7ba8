using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Class that represents server information with entity names
    /// </summary>
    [DataContract(Name = "hypervServerSummary", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVServerSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVServerSummary"/> class.
        /// </summary>
        public HyperVServerSummary()
        {
            // These four collections start empty. Processors does not, so it is null unless
            // something sets it.
            VirtualMachines = new HyperVVirtualMachineSummaryCollection();
            ClusterNodes = new ClusterNodeCollection();
            SharedVirtualDisks = new HyperVSharedVhdxCollection();
            IPAddresses = new IPAddressesCollection();
        }

        /// <summary>
        /// Gets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        [DataMember(Name = "name")]
        public string Server { get; set; }

        /// <summary>
        /// Gets the port of the server.
        /// </summary>
        /// <value>
        /// The port of the server.
        /// </value>
        [DataMember(Name = "port")]
        public int Port { get; set; }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the full name of the fully qualified domain name of the server.
        /// </summary>
        /// <value>
        /// The name of the client.
        /// </value>
        [DataMember(Name = "fqdn")]
        public string FullyQualifiedDomainName { get; set; }

        /// <summary>
        /// Gets the IP addresses of the host.
        /// </summary>
        /// <value>
        /// The IP addresses.
        /// </value>
        [DataMember(Name = "ipAddresses")]
        public IPAddressesCollection IPAddresses { get; set; }

        /// <summary>
        /// Gets the server identifier.
        /// </summary>
        /// <value>
        /// The client identifier.
        /// </value>
        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }

        /// <summary>
        /// Gets the agent version.
        /// </summary>
        /// <value>
        /// The agent version.
        /// </value>
        [DataMember(Name = "version")]
        public Version AgentVersion { get; set; }

        /// <summary>
        /// Gets the collection of the virtual machines on the HyperV host.
        /// </summary>
        /// <value>
        /// The VM collection.
        /// </value>
        [DataMember(Name = "virtualMachines")]
        public HyperVVirtualMachineSummaryCollection VirtualMachines { get; set; }

        /// <summary>
        /// Gets the nodes of the cluster where current HyperV server/node belongs to.
        /// </summary>
        /// <value>
        /// The nodes.
        /// </value>
        [DataMember(Name = "nodes")]
        public ClusterNodeCollection ClusterNodes { get; set; }

        /// <summary>
        /// Gets the identifier of the cluster.
        /// </summary>
        /// <value>
        /// The cluster's identifier.
        /// </value> 
        [DataMember(Name = "clusterId")]
        public Guid ClusterId { get; set; }

        /// <summary>
        /// Gets the name of the cluster.
        /// </summary>
        /// <value>
        /// The name of the cluster.
        /// </value>
        [DataMember(Name = "clusterName")]
        public String ClusterName { get; set; }

        /// <summary>
        /// Gets a value indicating whether the HyperV server has HyperV VSS writer installed and registered.
        /// </summary>
        /// <value>
        ///   <c>true</c> if HyperV server has HyperV VSS writer installed and registered; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "hasHyperVVssWriter")]
        public Boolean HasHyperVVssWriter { get; set; }

        /// <summary>
        /// Gets the computer processor information.
        /// </summary>
        /// <value>
        /// The processors.
        /// </value>
        [DataMember(Name = "processors")]
        public ProcessorCollection Processors { get; set; }

        /// <summary>
        /// Gets the shared virtual disks.
        /// </summary>
        /// <value>
        /// The shared virtual disks.
        /// </value>
        [DataMember(Name = "sharedVirtualDisks")]
        public HyperVSharedVhdxCollection SharedVirtualDisks { get; set; }

        /// <summary>
        /// Gets the operating system family.
        /// </summary>
        /// <value>
        /// The operating system family.
        /// </value>
        [DataMember(Name = "osFamily")]
        public OperatingSystemFamily OSFamily { get; set; }

        /// <summary>
        /// Throws NullReferenceException if ClusterNodes was set to null, or if a payload left it
        /// unset, because the serializer skips this constructor.
        /// </summary>
        public bool IsClustered => ClusterNodes.Count > 0;
    }
}
