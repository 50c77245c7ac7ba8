/*
 * Abstract data contract for a virtual disk's location and state on a hypervisor host, plus a
 * collection contract for lists of them. Two descriptors are equal when their runtime type,
 * FullPath and Name match, with the strings compared ignoring case. The hash uses FullPath only.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    /// These KnownType entries let DataContractSerializer handle the ESXi and Hyper-V subclasses
    /// wherever this base type is declared, including inside the collection below.
    /// </summary>
    [Serializable]
    [KnownType(typeof(EsxiVirtualApplianceDiskDescriptor))]
    [KnownType(typeof(HyperVVirtualApplianceDiskDescriptor))]
    [DataContract(Name = "virtualApplianceDiskDescriptor", Namespace = Constants.ManagementRoot)]
    [Description("Descriptor describes a physical location for the virtual disks files on the hypervisor host")]
    public abstract class VirtualApplianceDiskDescriptorBase : ApplianceDiskDescriptorBase
    {
        protected VirtualApplianceDiskDescriptorBase()
        {
            // Objects built with new start with an empty snapshot list. Deserialization skips
            // constructors, so Snapshots can be null if the payload omits it.
            Snapshots = new VirtualApplianceDiskSnapshotDescriptorCollection();
        }

        [DataMember(Name = "name")]
        [Description("Name of the disk")]
        public string Name { get; set; }

        [DataMember(Name = "capacity")]
        [Description("The actual provisioned capacity of the virtual disk")]
        public UInt64 Capacity { get; set; }

        /// <summary>
        /// Physical location path for the virtual disk folder in hypervisor
        /// </summary>
        /// <remarks>Does not include the disk file name</remarks>
        [DataMember(Name = "targetFolder")]
        public string TargetFolder { get; set; }

        [DataMember(Name = "isValid")]
        public bool IsValid { get; set; }

        [DataMember(Name = "statusDescription")]
        [Description("If disk is not valid, contains the reason why")]
        public string StatusDescription { get; set; }

        [DataMember(Name = "size")]
        [Description("The actual size of the virtual disk file on the hypervisor")]
        public UInt64 Size { get; set; }

        [DataMember(Name = "snapshots")]
        [Description("The list of the currently active snapshots chain for this disk")]
        public VirtualApplianceDiskSnapshotDescriptorCollection Snapshots { get; set; }

        /// <summary>
        /// Here this is just the folder, and subclasses may override it. Both Equals and
        /// GetHashCode read this property, not TargetFolder.
        /// </summary>
        public virtual string FullPath => TargetFolder;

        public virtual string FullPathPrettyPrint => TargetFolder;

        /// <summary> 
        /// Determines whether the specified object is equal to the current object. 
        /// </summary> 
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so an ESXi descriptor and a Hyper-V descriptor
            // with the same path and name are never equal.
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            VirtualApplianceDiskDescriptorBase other = obj as VirtualApplianceDiskDescriptorBase;
            // The comparison is ordinal and ignores case: C:\VMs and c:\vms match, and two null
            // values count as equal.
            return other != null &&
                   string.Equals(other.FullPath, FullPath, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(other.Name, Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // Name is left out of the hash, which stays consistent with Equals because equal
            // objects share FullPath. A null FullPath hashes to 397 ^ 0 = 397.
            return 397 ^ (FullPath != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(FullPath) : 0);
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "virtualApplianceDiskDescriptorCollection", Namespace = Constants.ManagementRoot)]
    public sealed class VirtualApplianceDiskDescriptorCollection : Collection<VirtualApplianceDiskDescriptorBase>
    {
    }
}
