using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
	/// <summary>
	/// Contains a metadata of Hyper-V virtual machine
	/// </summary>
	[Serializable]
	[DataContract(Namespace = MasterProtocol.Namespace, Name = "hyperVVirtualMachineSummaryMetadata")]
    public class HyperVVirtualMachineMetadata
    {
        /// <summary>
        /// Constructor that initializes all collection properties
        /// </summary>
        public HyperVVirtualMachineMetadata()
        {
            // Only Devices starts empty. Processors, NetworkAdapters, VhdSetsPaths and VhdsPaths
            // stay null until set, so callers must check them. Deserialization skips this
            // constructor, so Devices can also be null when absent from the payload. VhdsPaths and
            // VirtualMachineVersion have no Order, and the data contract serializer writes such
            // members first, in alphabetical order, before HostName.
            Devices = new VolumesCollection();
        }

        /// <summary>
        /// Gets or sets machine host name
        /// </summary>
        [DataMember(Name = "hostName", Order = 1)]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets machine fully qualified domain name
        /// </summary>
        [DataMember(Name = "fqdn", Order = 2)]
        public string FullyQualifiedDomainName { get; set; }

        /// <summary>
        /// Gets or sets machine application version (Agent version)
        /// </summary>
        [DataMember(Name = "version", Order = 3)]
        public Version Version { get; set; }

        /// <summary>
        /// Gets or sets machine physical memory size
        /// </summary>
        [DataMember(Name = "physicalMemory", Order = 4)]
        public ulong PhysicalMemory { get; set; }

        /// <summary>
        /// Gets or sets machine processors count
        /// </summary>
        [DataMember(Name = "processors", Order = 5)]
        public ProcessorCollection Processors { get; set; }

        /// <summary>
        /// Gets or sets Virtual Machine generation type
        /// </summary>
        [DataMember(Name = "generationType", Order = 6)]
        public HyperVVirtualMachineGenerationType Generation { get; set; }

        /// <summary>
        /// Gets or sets virtual machine network adapters collection
        /// </summary>
        [DataMember(Name = "networkAdapters", Order = 7)]
        public NetworkAdapterCollection NetworkAdapters { get; set; }

        /// <summary>
        /// Gets or sets virtual machine type
        /// </summary>
        [DataMember(Name = "resourceType", Order = 8)]
        public VirtualMachineResourceType ResourceType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether have any export process in progress
        /// </summary>
        [DataMember(Name = "isExportInProgress", Order = 9)]
        public bool IsExportInProgress { get; set; }

		/// <summary>
		/// Gets or sets Virtual Machine Id.
		/// </summary>
		[DataMember(Name = "virtualMachineId", Order = 10)]
		public Guid VirtualMachineId { get; set; } // Virtual Machine Id, which is different from machine Id for Failover cluster type of Virtual Machines container.

        /// <summary>
        /// Gets or sets a value indicating whether VM has any disks with Shared Vhdx on the machine
        /// </summary>
        [DataMember(Name = "isSharedVhdxOnMachine", Order = 11)]
        public bool IsSharedVhdxOnMachine { get; set; }
    
        /// <summary>
        /// Gets or sets the collection of the VHD sets paths.
        /// </summary>
        [DataMember(Name = "vhdSetsPaths", Order = 12)]
        public StringCollection VhdSetsPaths { get; set; }
    
        /// <summary>
        /// Gets or sets a value indicating whether the VHD is supporting transfer encryption while replicating, if external was supporting too.
        /// </summary>
        [DataMember(Name = "isSupportingTransferEncryption", Order = 13)]
        public bool IsSupportingTransferEncryption { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Vm has a secure boot.
        /// </summary>
        [DataMember(Name = "secureBoot", Order = 13)]
        public bool SecureBoot { get; set; }

		/// <summary>
		/// Gets or sets VIrtual MAchine volumes collection
		/// </summary>
		[DataMember(Name = "devices", Order = 14)]
        public VolumesCollection Devices { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether Integration services on Vm are working.
		/// </summary>
		[DataMember(Name = "integrationServicesOk", Order = 15)]
		public bool IntegrationServicesOk { get; set; }

		/// <summary>
		/// Gets or sets a collection of Vhds full paths.
		/// </summary>
		[DataMember(Name = "VhdsPaths")]
		public StringCollection VhdsPaths { get; set; }

        /// <summary>
        /// Gets or sets virtual machine version, for example, "8.0" or "5.0".
        /// </summary>
        [DataMember(Name = "virtualMachineVersion")]
        public Version VirtualMachineVersion { get; set; }
    }
}
