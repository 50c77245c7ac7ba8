using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Replay.Common.Contracts.Metadata.Network
{
    /// <summary>
    /// Data contract class representing an IP address
    /// </summary>
    [DataContract(Name = "ipAddress", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IPAddress
    {
        /// <summary>
        /// Address family type of the IP address
        /// </summary>
        [DataMember(Name = "addressFamily", Order = 1)]
        public string AddressFamily { get; set; }

        /// <summary>
        /// Ip Address
        /// </summary>
        [DataMember(Name = "address", Order = 2)]
        public string Address { get; set; }
    }

    /// <summary>
    /// Collection class representing a list of <see cref="Replay.Common.Contracts.Metadata.Network.IPAddress"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "ipAddresses", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IPAddressesCollection : Collection<IPAddress>
    {
    }
}
