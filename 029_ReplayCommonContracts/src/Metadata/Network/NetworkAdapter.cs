using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata.Network
{
    /// <summary>
    /// [Serializable] applies to formatters that use it. DataContractSerializer follows the
    /// DataContract attributes, so only DataMember properties are sent, in Order 1 to 19. Changing
    /// a Name or an Order value changes the wire format.
    /// </summary>
    [Serializable]
    [DataContract(Name = "networkAdapter", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NetworkAdapter
    {
        /// <summary>
        /// The collection properties have private setters, which DataContractSerializer can still
        /// assign. It does not run this constructor, so any list whose element is missing arrives
        /// as null rather than empty.
        /// </summary>
        public NetworkAdapter()
        {
            // Callers cannot replace these lists, so they fill them in place; each one starts
            // empty.
            IPAddresses = new StringCollection();
            SubnetMasks = new StringCollection();
            Gateways = new StringCollection();
            DnsServers = new StringCollection();
            DnsDomainSuffixes = new StringCollection();
            // Objects built in code start as Unknown. Deserialized objects take the
            // connectionStatus value that was sent, or the enum default when it is absent.
            Status = NetworkConnectionStatus.Unknown;
        }

        /// <summary>
        /// Determines whether the network adapter is enabled. 
        /// </summary>
        [DataMember(Name = "isEnabled", Order = 1)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Type of network adapter. 
        /// </summary>
        [DataMember(Name = "adapterType", Order = 2)]
        public string AdapterType { get; set; }

        /// <summary>
        /// Name of connection. 
        /// </summary>
        [DataMember(Name = "connectionName", Order = 3)]
        public string ConnectionName { get; set; }

        /// <summary>
        /// Speed of network adapter in MBPS. 
        /// </summary>
        [DataMember(Name = "speed", Order = 4)]
        public long Speed { get; set; }

        /// <summary>
        /// Full OS relative Plug and Play ID of the network adapter 
        /// </summary>
        [DataMember(Name = "pnpDeviceId", Order = 5)]
        public string PlugAndPlayDeviceId { get; set; }

        /// <summary>
        /// Product name for this network adapter 
        /// </summary>
        [DataMember(Name = "productName", Order = 6)]
        public string ProductName { get; set; }

        /// <summary>
        /// Brief description of the object. 
        /// </summary>
        [DataMember(Name = "description", Order = 7)]
        public string Description { get; set; }

        /// <summary>
        /// Unique identifier for a PC or server 
        /// </summary>
        [DataMember(Name = "macAddress", Order = 8)]
        public string MacAddress { get; set; }

        /// <summary>
        /// List of all the IP addresses currently assigned to the network adapter 
        /// </summary>
        [DataMember(Name = "ipAddresses", Order = 9)]
        public StringCollection IPAddresses { get; private set; }

        /// <summary>
        /// List of the complete set of subnet masks configured on the IP 
        /// </summary>
        [DataMember(Name = "subnetMasks", Order = 10)]
        public StringCollection SubnetMasks { get; private set; }

        /// <summary>
        /// List of the addresses of default gateways that this network adapter will use 
        /// </summary>
        [DataMember(Name = "gateways", Order = 11)]
        public StringCollection Gateways { get; private set; }

        /// <summary>
        /// Array of server IP addresses to be used in querying for DNS servers 
        /// </summary>
        [DataMember(Name = "dnsServers", Order = 12)]
        public StringCollection DnsServers { get; private set; }

        /// <summary>
        /// Current DNS host name to use in registering a host in the DNS domain. 
        /// </summary>
        [DataMember(Name = "dnsHostName", Order = 13)]
        public string DnsHostName { get; set; }

        /// <summary>
        /// Current DNS domain name for this computer. 
        /// </summary>
        [DataMember(Name = "dnsDomain", Order = 14)]
        public string DnsDomain { get; set; }

        /// <summary>
        /// Array of DNS suffixes to be appended to the end of host names during name resolution 
        /// </summary>
        [DataMember(Name = "dnsDomainSuffixes", Order = 15)]
        public StringCollection DnsDomainSuffixes { get; private set; }

        /// <summary>
        /// Whether the DHCP is used for IP address management of network adapter
        /// </summary>
        [DataMember(Name = "dhcpEnable", Order = 16)]
        public bool DhcpEnable { get; set; }

        /// <summary>
        /// Server from which a DHCP client obtains the IP address 
        /// </summary>
        [DataMember(Name = "dhcpServer", Order = 17)]
        public string DhcpServer { get; set; }

        /// <summary>
        /// Current status of the network adapter
        /// </summary>
        [DataMember(Name = "connectionStatus", Order = 18)]
        public NetworkConnectionStatus Status { get; set; }

        /// <summary>
        /// whether the adapter is considered physical network adapter. This is based on hyper-v implementation
        /// initially. 
        /// </summary>
        [DataMember(Name = "isPhysical", Order = 19)]
        public bool IsPhysical { get; set; }
    }

    /// <summary>
    /// Collection class representing a list of <see cref="Replay.Common.Contracts.Metadata.Network.NetworkAdapter"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "networkAdapters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NetworkAdapterCollection : Collection<NetworkAdapter>
    {
    }
}
