using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Appliance.Virtual.Provisioning;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    /// Describes virtual disk creation parameters.
    /// </summary>
    [Serializable()]
    [DataContract(
        Name = "VirtualDiskCreationParametersBase",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(VirtualApplianceVirtualDiskCreationParameters))]
    public class VirtualDiskCreationParametersBase
    {
        /// <summary>
        /// Gets or sets the required disk size (in bytes).
        /// </summary>
        [DataMember(
            Name = "diskSize")]
        public UInt64 DiskSize { get; set; }

        /// <summary>
        /// Gets or sets the partition table style for the disk.
        /// </summary>
        [DataMember(
            Name = "partitionStyle")]
        public PartitionStyle PartitionStyle { get; set; }

        /// <summary>
        /// Gets or sets the necessary disk name.
        /// </summary>
        [DataMember(
            Name = "diskName")]
        public string DiskName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether partition should be marked as active or not.
        /// </summary>
        [DataMember(
            Name = "makePartitionActive")]
        public Boolean MakePartitionActive { get; set; }
    }
}
