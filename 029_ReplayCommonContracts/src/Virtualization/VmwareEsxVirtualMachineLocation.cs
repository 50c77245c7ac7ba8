using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Export;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Resources;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// Contains data for VMware vCenter/ESXi location. 
    /// </summary>
    [Serializable]
    [DataContract(Name = "esxlocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VmwareEsxVirtualMachineLocation : VirtualMachineLocation, IVmwareEsxVirtualMachineLocation, IVMProxyProcessDescriptor
    {
        /// <summary>
        /// The proxy process description; it is not serialized.
        /// </summary>
        [NonSerialized]
        private VMProxyProcessDescription _proxyProcessDescription;

        /// <summary>
        /// The export type display name.
        /// </summary>
        private static readonly string ExportTypeName = EnumLocalization.ExportType_ESXi;

        /// <summary>
        /// Initializes a new instance of the <see cref="VmwareEsxVirtualMachineLocation"/> class.
        /// </summary>
        public VmwareEsxVirtualMachineLocation()
        {
            NetworkAdapters = new NetworkAdapterCollection();
            DiskStorageMappings = new VmwareEsxDiskStorageMappingCollection();
            VcenterPort = -1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VmwareEsxVirtualMachineLocation"/> class.
        /// </summary>
        /// <param name="vcenter">
        /// The vcenter.
        /// </param>
        /// <param name="vcenterPort">
        /// The vcenter port.
        /// </param>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <param name="datastoreId">
        /// The datastore Id.
        /// </param>
        /// <param name="resourcePoolId">
        /// The resource pool Id.
        /// </param>
        /// <param name="computeResourceId">
        /// The compute resource Id.
        /// </param>
        /// <param name="datacenterId">
        /// The datacenter Id.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="uuid">
        /// The uuid.
        /// </param>
        public VmwareEsxVirtualMachineLocation(
            string vcenter,
            int vcenterPort,
            string userName,
            string password,
            string datastoreId,
            string resourcePoolId,
            string computeResourceId,
            string datacenterId,
            string name,
            string uuid = null) : this ()
        {
            VcenterHost = vcenter;
            VcenterPort = vcenterPort;
            UserName = userName;
            Password = password;
            DatastoreId = datastoreId;
            ResourcePoolId = resourcePoolId;
            ComputeResourceId = computeResourceId;
            DatacenterId = datacenterId;
            Name = name;
            Uuid = uuid ?? Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Gets a string that describes location including VM name, vCenter/ESXi host and port.
        /// </summary>
        public override string Description
        {
            get
            {
                return string.Format(
                    VirtualizationLocalization.Culture,
                    VirtualizationLocalization.VmEsxLocationDescription,
                    Name,
                    VcenterHost,
                    VcenterPort);
            }
        }

        /// <summary>
        /// Gets or sets the UUID.
        /// </summary>
        [DataMember(Name = "Uuid")]
        public string Uuid { get; set; }

        /// <summary> Gets or sets the user name. </summary>
        [DataMember(Name = "username")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataMember(Name = "password")]
        [EncryptedConfigurationItem]
        public string Password { get; set; }

        /// <summary> Gets or sets the credentials account id. </summary>
        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        /// <summary>
        /// Gets or sets the vCenter host (IP or name).
        /// </summary>
        [DataMember(Name = "vcenterhost")]
        public string VcenterHost { get; set; }

        /// <summary>
        /// Gets or sets the vCenter port for SOAP API protocol. Use -1, if default port.
        /// </summary>
        [DataMember(Name = "vcenterport")]
        public int VcenterPort { get; set; }

        /// <summary>
        /// Gets or sets the datastore ID for ESXi host to use to store VM files.
        /// </summary>
        [DataMember(Name = "datastoreid")]
        public string DatastoreId { get; set; }

        /// <summary>
        /// Gets or sets the resource pool ID for ESXi host for restoring virtual machine. Can be null.
        /// </summary>
        [DataMember(Name = "resourcepoolid")]
        public string ResourcePoolId { get; set; }

        /// <summary>
        /// Gets or sets the ESXi host ID or cluster ID.
        /// </summary>
        [DataMember(Name = "computeresourceid")]
        public string ComputeResourceId { get; set; }

        /// <summary>
        /// Gets or sets the datacenter ID.
        /// </summary>
        [DataMember(Name = "datacenterid")]
        public string DatacenterId { get; set; }

        /// <summary>Gets or sets the allocation policy.</summary>
        [DataMember(Name = "allocatePolicy")]
        public VmwareEsxDiskAllocation AllocationPolicy { get; set; }

        /// <summary> Gets or sets the provisioning type. </summary>
        [DataMember(Name = "provisioningType")]
        public VmwareEsxDiskProvisioning Provisioning { get; set; }

        /// <summary> Gets the disk storage mappings. </summary>
        [DataMember(Name = "diskmappings")]
        public VmwareEsxDiskStorageMappingCollection DiskStorageMappings { get; private set; }

        /// <summary> Gets or sets the virtual machine VMware compatibility version. </summary>
        [DataMember(Name = "virtualMachineVersion")]
        public string VirtualMachineVersion { get; set; }

        /// <summary> Gets or sets the preferred transport mode that is used by the VMware SDK to connect to VMware. </summary>
        [DataMember(Name = "preferredTransport")]
        public string PreferredTransport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether VM has secure boot support (UEFI only).
        /// </summary>
        [DataMember(Name = "secureBoot")]
        public bool SecureBoot { get; set; }

        /// <summary>
        /// Gets or sets the VM storage profile ID.
        /// </summary>
        [DataMember(Name = "storageProfileId")]
        public string StorageProfileId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the VMDK/VMX can be copied directly to datastore.
        /// </summary>
        [DataMember(Name = "useVirtualMachineConfigurationFiles")]
        public bool UseVirtualMachineConfigurationFiles { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether new MAC address and UUID is generated.
        /// </summary>
        [DataMember(Name = "generateNewMacAddressAndUuid")]
        public bool GenerateNewMacAddressAndUuid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to remove Rapid Recovery specific keys (License key and Volume GUID/Signature).
        /// </summary>
        [DataMember(Name = "removeRapidRecoveryKeys")]
        public bool RemoveRapidRecoveryKeys { get; set; }

        /// <summary> Gets or sets the folder where VM will be placed. </summary>
        [DataMember(Name = "folderid")]
        public string FolderId { get; set; }

        /// <summary>
        /// Gets or sets configuration information for the process that virtual machine creating.
        /// </summary>
        [IgnoreDataMember]
        public VMProxyProcessDescription ProxyProcessDescription
        {
            get
            {
                return _proxyProcessDescription;
            }

            set
            {
                _proxyProcessDescription = value;
            }
        }

        /// <summary>
        /// Gets ExportType underlying property translated into display name.
        /// </summary>
        public override string DisplayExportTypeName
        {
            get
            {
                return ExportTypeName;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Gets a value indicating whether obj other is equal to the current object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if obj is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(VmwareEsxVirtualMachineLocation other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(other.Uuid, Uuid) &&
                   string.Equals(
                       Name,
                       other.Name,
                       StringComparison.OrdinalIgnoreCase) &&
                   Equals(other.DatastoreId, DatastoreId) &&
                   Equals(other.DatacenterId, DatacenterId) &&
                   string.Equals(
                       VcenterHost,
                       other.VcenterHost,
                       StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != typeof(VmwareEsxVirtualMachineLocation))
            {
                return false;
            }

            return Equals((VmwareEsxVirtualMachineLocation)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            const int HashMultiplier = 397;
            unchecked
            {
                int hashCode = Name != null ? Name.ToUpperInvariant().GetHashCode() : 0;
                hashCode = (hashCode * HashMultiplier) ^ (Uuid != null ? Uuid.GetHashCode() : 0);
                hashCode = (hashCode * HashMultiplier) ^ (DatastoreId != null ? DatastoreId.GetHashCode() : 0);
                hashCode = (hashCode * HashMultiplier) ^ (DatacenterId != null ? DatacenterId.GetHashCode() : 0);
                hashCode = (hashCode * HashMultiplier) ^ (VcenterHost != null ? VcenterHost.ToUpperInvariant().GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <inheritdoc />
        /// <remarks>
        /// The locations are equal if they have same UUIDs and names, reference same datastores and datacenters
        /// in same vCenter and use same resource pools.
        /// </remarks>
        public override bool EqualLocationExist(VirtualMachineLocation location)
        {
            var esxLocation = location as VmwareEsxVirtualMachineLocation;
            return Equals(esxLocation) && esxLocation != null && ResourcePoolId == esxLocation.ResourcePoolId;
        }
    }

    /// <summary>
    /// Contains data for disk mapping for for VMware vCenter/ESXi location.
    /// </summary>
    [Serializable]
    [DataContract(Name = "diskmapping", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VmwareEsxDiskStorageMapping
    {
        /// <summary>
        /// Gets or sets the datastore ID for ESXi host to use to store VM files for this disk.
        /// </summary>
        [DataMember(Name = "datastoreid")]
        public string DatastoreId { get; set; }

        /// <summary> Gets or sets the disk number. </summary>
        [DataMember(Name = "disknumber")]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// Gets or sets the size of the disk in bytes.
        /// </summary>
        [DataMember(Name = "sizebytes")]
        public ulong SizeBytes { get; set; }

        /// <summary>Gets or sets the VM storage profile ID for this disk.</summary>
        [DataMember(Name = "storageProfileId")]
        public string StorageProfileId { get; set; }
    }

    /// <summary>
    /// A collection of disk mappings for VMware vCenter/ESXi location.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "diskmappings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VmwareEsxDiskStorageMappingCollection : System.Collections.ObjectModel.Collection<VmwareEsxDiskStorageMapping>
    {
    }
}
