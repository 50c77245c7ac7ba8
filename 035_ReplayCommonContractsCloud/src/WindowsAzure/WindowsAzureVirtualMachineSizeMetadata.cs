using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents virtual machine size metadata.
    /// </summary>
    [Serializable]
    [DataContract(Name = "windowsAzureVirtualMachineSizeMetadata", Namespace = Namespaces.DataContractsNamespace)]
    [Description("Information about virtual machine size constraints")]
    public sealed class WindowsAzureVirtualMachineSizeMetadata
    {
        /// <summary>
        /// Gets or sets virtual machine size tier name.
        /// <remarks>
        /// Standard_D4 for instance.
        /// </remarks>
        /// </summary>
        [DataMember(Name = "name")]
        [Description("Tier size name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a number of cores available for virtual machines using current tier size.
        /// </summary>
        [DataMember(Name = "numberOfCores")]
        [Description("Number of cores of a virtual machine in current tier")]
        public uint NumberOfCores { get; set; }

        /// <summary>
        /// Gets or sets a number of megabytes available for virtual machines using current tier size.
        /// </summary>
        [DataMember(Name = "availableMemoryInMegabytes")]
        [Description("Amount of RAM of a virtual machine in current tier")]
        public ulong AvailableMemoryInMegabytes { get; set; }

        /// <summary>
        /// Gets or sets a number of data disks available for virtual machines using current tier size.
        /// </summary>
        [DataMember(Name = "numberOfDataDisks")]
        [Description("Amount of data disks that can be attached to a virtual machine in current tier")]
        public uint NumberOfDataDisks { get; set; }

        /// <summary>
        /// Gets or sets a virtual machine size availability status.
        /// </summary>
        [DataMember(Name = "virtualMachineSizeAvailableStatus")]
        [Description("A virtual machine size availability status")]
        public VirtualMachineSizeAvailabilityFlags VirtualMachineSizeAvailabilityFlags { get; set; }
    }

    /// <summary>
    /// Collection of <see cref="WindowsAzureVirtualMachineSizeMetadata"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "windowsAzureVirtualMachineSizeMetadataCollection", Namespace = Namespaces.DataContractsNamespace)]
    public sealed class WindowsAzureVirtualMachineSizeMetadataCollection : Collection<WindowsAzureVirtualMachineSizeMetadata>
    {
        /// <summary>
        /// An empty list for filling afterwards.
        /// </summary>
        public WindowsAzureVirtualMachineSizeMetadataCollection()
        {
        }

        /// <summary>
        /// The Collection(IList) base constructor wraps the given list rather than copying it, so
        /// later changes to that list show through this collection.
        /// </summary>
        public WindowsAzureVirtualMachineSizeMetadataCollection(System.Collections.Generic.IList<WindowsAzureVirtualMachineSizeMetadata> list)
                                                                                                                                    : base(list)
        {
        }
    }
}
