/*
 * Is the abstract base describing one disk of a cloud virtual machine: its name, boot and system
 * flags, and the volume names on it. KnownType registers WindowsAzureVirtualMachineDiskMetadata so
 * a data-contract serializer can handle that subclass through this base.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [DataContract(Name = "cloudVirtualMachineDiskMetadata", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Description("Contains the base information about cloud virtual machine disk")]
    [KnownType(typeof(WindowsAzureVirtualMachineDiskMetadata))]
    [Serializable]
    public abstract class CloudVirtualMachineDiskMetadata
    {
        protected CloudVirtualMachineDiskMetadata()
        {
        }

        [DataMember(Name = "isBootDisk")]
        [Description("Shows whether the disk is boot disk")]
        public bool IsBootDisk { get; set; }

        [DataMember(Name = "isSystemDisk")]
        [Description("Shows whether the disk is system disk")]
        public bool IsSystemDisk { get; set; }

        [DataMember(Name = "diskName")]
        [Description("Disk name")]
        public string DiskName { get; set; }

        /// <summary>
        /// Stays null until set, since no constructor here creates the collection.
        /// </summary>
        [DataMember(Name = "volumesOnDisk")]
        [Description("A list of volume names that are present on the disk")]
        public StringCollection VolumesOnDisk { get; set; }
    }
}
