using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Represents the configuration file of a virtual machine (metadata about the virtual machine and its parameters).
    /// </summary>
    [Serializable]
    [DataContract(Name = "hyperVConfigurationFile", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineConfigurationFile : VirtualMachineConfigurationFile
    {
        /// <summary>
        /// Gets or sets the file type (.vmcx, .xml &amp.bin).
        /// </summary>
        [DataMember(Name = "fileType", Order = StringLiterals.RankOne)]
        public HyperVConfigurationFileType FileType { get; set; }
    }
}
