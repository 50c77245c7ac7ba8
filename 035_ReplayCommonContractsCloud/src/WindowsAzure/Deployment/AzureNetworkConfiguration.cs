using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// A DataContract with a mix of PascalCase and camelCase member names. These names are the wire
    /// format, so renaming any of them breaks existing payloads.
    /// </summary>
    [Serializable]
    [DataContract(Name = "azureNetworkConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    [Description("Request for retrieving azure resource manager deployment request")]
    public class AzureNetworkConfiguration
    {
        /// <summary>
        /// azure network public interface name
        /// </summary>
        [DataMember(Name = "PublicIpAddressName")]
        [Description("PublicIpAddressName")]
        public string PublicIpAddressName { get; set; }

        /// <summary>
        /// azure network interface name
        /// </summary>
        [DataMember(Name = "NetworkInterfaceName")]
        [Description("NetworkInterfaceName")]
        public string NetworkInterfaceName { get; set; }

        /// <summary>
        /// azure virtual network name
        /// </summary>
        [DataMember(Name = "NetworkName")]
        [Description("NetworkName")]
        public string NetworkName { get; set; }

        /// <summary>
        /// azure availability set name
        /// </summary>
        [DataMember(Name = "availabilitySetName")]
        [Description("availabilitySetName")]
        public string AvailabilitySetName { get; set; }

        /// <summary>
        /// azure subnet name
        /// </summary>
        [DataMember(Name = "subnetName")]
        [Description("subnetName")]
        public string SubnetName { get; set; }

        /// <summary>
        /// azure subnet number
        /// </summary>
        [DataMember(Name = "subnetNumber")]
        [Description("subnetNumber")]
        public string SubnetNumber { get; set; }

        /// <summary>
        /// azure virtual network address prefix
        /// </summary>
        [DataMember(Name = "AddressSpace")]
        [Description("AddressSpace")]
        public string AddressSpace { get; set; }
    }
}
