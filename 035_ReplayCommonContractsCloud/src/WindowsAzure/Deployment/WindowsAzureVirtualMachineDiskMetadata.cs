using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// Contains Azure specific virtual machine disk metadata.
    /// </summary>
    [Serializable]
    [DataContract(Name = "windowsAzureVirtualMachineDiskMetadata", Namespace = Namespaces.DataContractsNamespace)]
    [Description("Contains the specific information about Widnows Azure VHD disk")]
    
    public sealed class WindowsAzureVirtualMachineDiskMetadata : CloudVirtualMachineDiskMetadata
    {
        /// <summary>
        /// Gets or sets disk link to a blob that containts a specific VHD.
        /// </summary>
        [DataMember(Name = "diskLink")]
        [Description("A link to a Windows Azure blob that contains VHD")]
        public string DiskLink { get; set; }
    }
}
