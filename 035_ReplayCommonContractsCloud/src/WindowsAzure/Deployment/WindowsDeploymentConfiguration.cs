using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// The DataMember names mix casing, and the member named "OperatingSystem" maps to
    /// SourceOperatingSystem. Keep every name as it stands, because serialized payloads depend on
    /// them. AddressSpace and SubnetNumber also appear in AzureNetworkConfiguration, but under a
    /// different casing, "subnetNumber".
    /// </summary>
    [Serializable]
    [DataContract(Name = "windowsAzureDeploymentConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    [Description("Request for windows azure resource manager deployment configuration")]
    
    public class WindowsDeploymentConfiguration : CloudVirtualMachineDeploymentConfiguration
    {
        /// <summary>
        /// azure vm type
        /// </summary>
        [DataMember(Name = "virtualMachineSizeType")]
        [Description("virtualMachineSizeType")]
        public string VirtualMachineSizeType { get; set; }

        /// <summary>
        /// azure storage account name
        /// </summary>
        [DataMember(Name = "StorageAccountName")]
        [Description("StorageAccountName")]
        public string StorageAccountName { get; set; }

        /// <summary>
        /// azure resource group name
        /// </summary>
        [DataMember(Name = "ResourceGroupName")]
        [Description("ResourceGroupName")]
        public string ResourceGroupName { get; set; }

        /// <summary>
        /// SourceFolderName
        /// </summary>
        [DataMember(Name = "SourceFolderName")]
        [Description("SourceFolderName")]
        public string SourceFolderName { get; set; }

        /// <summary>
        /// SourceContainer
        /// </summary>
        [DataMember(Name = "SourceContainer")]
        [Description("SourceContainer")]
        public string SourceContainer { get; set; }

        /// <summary>
        /// TargetFolderName
        /// </summary>
        [DataMember(Name = "TargetFolderName")]
        [Description("TargetFolderName")]
        public string TargetFolderName { get; set; }

        /// <summary>
        /// TargetContainer
        /// </summary>
        [DataMember(Name = "TargetContainer")]
        [Description("TargetContainer")]
        public string TargetContainer { get; set; }

        /// <summary>
        /// azure virtual network name
        /// </summary>
        [DataMember(Name = "VirtualNetworkName")]
        [Description("VirtualNetworkName")]
        public string VirtualNetworkName { get; set; }

        /// <summary>
        /// azure virtual network address prefix
        /// </summary>
        [DataMember(Name = "AddressSpace")]
        [Description("AddressSpace")]
        public string AddressSpace { get; set; }

        /// <summary>
        /// azure subnet number
        /// </summary>
        [DataMember(Name = "SubnetNumber")]
        [Description("SubnetNumber")]
        public string SubnetNumber { get; set; }

        /// <summary>
        /// operating system
        /// </summary>
        [DataMember(Name = "OperatingSystem")]
        [Description("OperatingSystem")]
        public OperatingSystemFamily SourceOperatingSystem { get; set; }

        /// <summary>
        /// Gets or sets operating system VHD name.
        /// </summary>
        [DataMember(Name = "operatingSystemVirtualHardDiskName")]
        [Description("The name of the VHD that contains operating system disk")]
        public string OperatingSystemVirtualHardDiskName { get; set; }

        /// <summary>
        /// Gets or sets data disks VHDs names.
        /// </summary>
        [DataMember(Name = "dataVirtualHardDisksNames")]
        [Description("A set of names of VHDs that contain data disks")]
        public StringCollection DataVirtualHardDisksNames { get; set; }
    }
}
