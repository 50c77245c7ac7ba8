using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

// ReSharper disable CheckNamespace
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    /// <summary>
    /// Storage node
    /// </summary>
    [DataContract(Name = "storageNode", Namespace = "http://ralridor.com/management/api/2010/05")]
    [global::System.Serializable]
    public sealed class StorageNode : StorageObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNode"/> class.
        /// </summary>
        public StorageNode()
        {
            // Pools has a private setter and starts out empty, so callers add to this list instead
            // of replacing it.
            Pools = new StoragePoolCollection();
        }

        /// <summary>Node name (FQDN or IP address)</summary>
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
        
        /// <summary>Node name format</summary>
        [DataMember(Name = "nameFormat", Order = 2)]
        public NameFormat NameFormat { get; set; }

        /// <summary>Node operational status</summary>
        [DataMember(Name = "operationalStatus", Order = 3)]
        public OperationalStatus OperationalStatus { get; set; }

        /// <summary>Storage pools</summary>
        [DataMember(Name = "pools", Order = 4)]
        public StoragePoolCollection Pools { get; private set; }
    }

    /// <summary>
    /// Storage node collection
    /// </summary>
    [CollectionDataContract(Name = "storageNodes", Namespace = "http://ralridor.com/management/api/2010/05", ItemName = "storageNode")]
    public class StorageNodeCollection : global::System.Collections.ObjectModel.Collection<StorageNode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNodeCollection"/> class.
        /// </summary>
        public StorageNodeCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNodeCollection"/> class.
        /// </summary>
        /// <param name="collection">The initial collection from which this collection will be populated.</param>
        public StorageNodeCollection(IEnumerable<StorageNode> collection)
        {
            // Fills this list from the given sequence through the shared collection helper.
            CollectionExtensions.AddRange(this, collection);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Stryker disable all
            return this.Aggregate(0, (current, node) => current ^ node.GetHashCode());
            // Stryker restore all
        }
    }

    /// <summary>
    /// Storage object
    /// </summary>
    [DataContract(Name = "storageObject", Namespace = "http://ralridor.com/management/api/2010/05")]
    [global::System.Serializable]
    public class StorageObject
    {

        /// <summary> The WMI path of the 'StorageObject' object and its unique ID within the current storage subsystem</summary>
        [DataMember(Name = "objectId", Order = 1)]
        public string ObjectId { get; set; }

        /// <summary> The unique ID for this storage object within the entire cluster or hypervisor</summary>
        [DataMember(Name = "uniqueId", Order = 2)]
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// Storage pool
    /// </summary>
    [DataContract(Name = "storagePool", Namespace = "http://ralridor.com/management/api/2010/05")]
    [global::System.Serializable()]
    public sealed class StoragePool : StorageObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StoragePool"/> class.
        /// </summary>
        public StoragePool()
        {
            // VirtualDisks starts out empty and cannot be replaced from outside.
            VirtualDisks = new VirtualDiskCollection();
        }

        /// <summary>User-friendly name for the pool.</summary>
        [DataMember(Name = "friendlyName", Order = 1)]
        public string FriendlyName { get; set; }

        /// <summary>An alphanumeric value that uniquely identifies the Storage Pool.</summary>
        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        /// <summary>This identifies the the intended usage of the StoragePool.</summary>
        [DataMember(Name = "usage", Order = 3)]
        public UsageType Usage { get; set; }

        /// <summary>If the Usage property is set to 'Other', this property provides a text description of the usage.</summary>
        [DataMember(Name = "otherUsageDescription", Order = 4)]
        public string OtherUsageDescription { get; set; }

        /// <summary>Indicates whether the pool is a primordial pool.</summary>
        [DataMember(Name = "isPrimordial", Order = 5)]
        public bool IsPrimordial { get; set; }

        /// <summary>Indicates the current health of the pool.</summary>
        [DataMember(Name = "healthStatus", Order = 6)]
        public HealthStatus HealthStatus { get; set; }

        /// <summary>Indicates the current operational status of the pool.</summary>
        [DataMember(Name = "operationalStatus", Order = 7)]
        public IEnumerable<OperationalStatus> OperationalStatus { get; set; }

        /// <summary>An explanatory text to expand the meaning of the OperationalStatus.</summary>
        [DataMember(Name = "otherOperationalStatusDescription", Order = 8)]
        public string OtherOperationalStatusDescription { get; set; }

        /// <summary>Total physical capacity so far in the pool.</summary>
        [DataMember(Name = "size", Order = 9)]
        public ulong Size { get; set; }

        /// <summary>Total physical space allocated to virtual disks.</summary>
        [DataMember(Name = "allocatedSize", Order = 10)]
        public ulong AllocatedSize { get; set; }

        /// <summary>The Logical Sector Size of the Storage Pool, in bytes.</summary>
        [DataMember(Name = "logicalSectorSize", Order = 11)]
        public ulong LogicalSectorSize { get; set; }

        /// <summary>The Physical Sector Size of the Storage Pool, in bytes.</summary>
        [DataMember(Name = "physicalSectorSize", Order = 12)]
        public ulong PhysicalSectorSize { get; set; }

        /// <summary>If the pool is thinly provisioned, this property indicates the default for new virtual disks.</summary>
        [DataMember(Name = "provisioningTypeDefault", Order = 13)]
        public ProvisioningTypeDefault ProvisioningTypeDefault { get; set; }

        /// <summary>Provides permissible values for the ProvisioningType property when creating a new virtual disk.</summary>
        [DataMember(Name = "supportedProvisioningTypes", Order = 14)]
        public IEnumerable<SupportedProvisioningTypes> SupportedProvisioningTypes { get; set; }

        /// <summary>The friendly name of the resiliency setting that will be used by new virtual disks by default.</summary>
        [DataMember(Name = "resiliencySettingNameDefault", Order = 15)]
        public string ResiliencySettingNameDefault { get; set; }

        /// <summary>Indicates whether the pool is read-only.</summary>
        [DataMember(Name = "isReadOnly", Order = 16)]
        public bool IsReadOnly { get; set; }

        /// <summary>If the pool is read-only, this provides one or more reasons for that restriction.</summary>
        [DataMember(Name = "readOnlyReason", Order = 17)]
        public ReadOnlyReason ReadOnlyReason { get; set; }

        /// <summary>Indicates whether the pool is shared between multiple clustered servers.</summary>
        [DataMember(Name = "isClustered", Order = 18)]
        public bool IsClustered { get; set; }

        /// <summary>Indicates whether the storage pool supports deduplication of new or existing virtual disks in the pool.</summary>
        [DataMember(Name = "supportsDeduplication", Order = 19)]
        public bool SupportsDeduplication { get; set; }

        /// <summary>Alert thresholds for consumption of physical storage underlying thinly provisioned volumes.</summary>
        [DataMember(Name = "thinProvisioningAlertThresholds", Order = 20)]
        public IEnumerable<ushort> ThinProvisioningAlertThresholds { get; set; }

        /// <summary>When this property is true, resetting free space on slabs (teardown) is enabled by default.</summary>
        [DataMember(Name = "clearOnDeallocate", Order = 21)]
        public bool ClearOnDeallocate { get; set; }

        /// <summary>When this property is true, restoring data across a power cycle of one or more enclosures is enabled by default.</summary>
        [DataMember(Name = "isPowerProtected", Order = 22)]
        public bool IsPowerProtected { get; set; }

        /// <summary>When this property is true, enclosure awareness is enabled by default.</summary>
        [DataMember(Name = "enclosureAwareDefault", Order = 23)]
        public bool EnclosureAwareDefault { get; set; }

        /// <summary>Provides the automatic retire policy for physical disks that are missing.</summary>
        [DataMember(Name = "retireMissingPhysicalDisks", Order = 24)]
        public RetireMissingPhysicalDisks RetireMissingPhysicalDisks { get; set; }

        /// <summary>Virtual disks</summary>
        [DataMember(Name = "virtualDisks", Order = 25)]
        public VirtualDiskCollection VirtualDisks { get; private set; }
    }

    /// <summary>
    /// Collection of Storage pools
    /// </summary>
    [CollectionDataContract(Name = "storagePools", Namespace = "http://ralridor.com/management/api/2010/05", 
        ItemName = "storagePool")]
    public class StoragePoolCollection : global::System.Collections.ObjectModel.Collection<StoragePool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StoragePoolCollection"/> class.
        /// </summary>
        public StoragePoolCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StoragePoolCollection"/> class.
        /// </summary>
        /// <param name="collection">The initial collection from which this collection will be populated.</param>
        public StoragePoolCollection(IEnumerable<StoragePool> collection)
        {
            // Fills this list from the given sequence through the shared collection helper.
            CollectionExtensions.AddRange(this, collection);
        }

        /// <summary>
        ///   Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        ///   A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return this.Aggregate(0, (current, pool) => current ^ pool.GetHashCode());
        }
    }

    /// <summary>
    /// Virtual disk
    /// </summary>
    [DataContract(Name = "virtualDisk", Namespace = "http://ralridor.com/management/api/2010/05")]
    [global::System.Serializable()]
    public sealed class VirtualDisk : StorageObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDisk"/> class.
        /// </summary>
        public VirtualDisk()
        {
            // DiskNumbers starts out empty and can only be added to from outside.
            DiskNumbers = new DiskNumbersCollection();
        }

        /// <summary>Indicates the level of access to the virtual disk.</summary>
        [DataMember(Name = "access", Order = 1)]
        public VirtualDiskAccess Access { get; set; }

        /// <summary>Physical size used by this virtual disk on the Storage Pool.</summary>
        [DataMember(Name = "allocatedSize", Order = 2)]
        public ulong AllocatedSize { get; set; }

        /// <summary>Indication of why a virtual disk has become detached.</summary>
        [DataMember(Name = "detachedReason", Order = 3)]
        public DetachedReason DetachedReason { get; set; }

        /// <summary>Physical size of all copies of this virtual disk on the Storage Pool.</summary>
        [DataMember(Name = "footprintOnPool", Order = 4)]
        public ulong FootprintOnPool { get; set; }

        /// <summary>User-friendly name for the disk.</summary>
        [DataMember(Name = "friendlyName", Order = 5)]
        public string FriendlyName { get; set; }

        /// <summary>The current health of the virtual disk.</summary>
        [DataMember(Name = "healthStatus", Order = 6)]
        public HealthStatus HealthStatus { get; set; }

        /// <summary>Granularity, in bytes, with which this virtual disk writes to physical disks on the Storage Pool.</summary>
        [DataMember(Name = "interleave", Order = 7)]
        public ulong Interleave { get; set; }

        /// <summary>Indicates whether deduplication of the virtual disk is enabled.</summary>
        [DataMember(Name = "isDeduplicationEnabled", Order = 8)]
        public bool IsDeduplicationEnabled { get; set; }

        /// <summary>Indicates whether enclosure awareness is enabled for this virtual disk.</summary>
        [DataMember(Name = "isEnclosureAware", Order = 9)]
        public bool IsEnclosureAware { get; set; }

        /// <summary>Indicates whether manual attach/detach is enabled for this virtual disk.</summary>
        [DataMember(Name = "isManualAttach", Order = 10)]
        public bool IsManualAttach { get; set; }

        /// <summary>Indicates whether the virtual disk is a snapshot. Reserved for future use.</summary>
        [DataMember(Name = "isSnapshot", Order = 11)]
        public bool IsSnapshot { get; set; }

        /// <summary>The Logical Sector Size of the virtual disk.</summary>
        [DataMember(Name = "logicalSectorSize", Order = 12)]
        public ulong LogicalSectorSize { get; set; }

        /// <summary>An alphanumeric value that uniquely identifies the virtual disk.</summary>
        [DataMember(Name = "name", Order = 13)]
        public string Name { get; set; }

        /// <summary>Format of the Name property.</summary>
        [DataMember(Name = "nameFormat", Order = 14)]
        public VirtualDiskNameFormat NameFormat { get; set; }

        /// <summary>Number of complete copies of the data that are maintained for availability.</summary>
        [DataMember(Name = "numberOfAvailableCopies", Order = 15)]
        public ushort NumberOfAvailableCopies { get; set; }

        /// <summary>Number of disks across which this virtual disk stripes data.</summary>
        [DataMember(Name = "numberOfColumns", Order = 16)]
        public ushort NumberOfColumns { get; set; }

        /// <summary>The number of unique copies of the data that are maintained. This may be larger than the PhysicalDiskRedundancy value if parity is in use.</summary>
        [DataMember(Name = "numberOfDataCopies", Order = 17)]
        public ushort NumberOfDataCopies { get; set; }

        /// <summary>The current operational status of the virtual disk.</summary>
        [DataMember(Name = "operationalStatus", Order = 18)]
        public IEnumerable<OperationalStatus> OperationalStatus { get; set; }

        /// <summary>Parity layouts supported by this virtual disk.</summary>
        [DataMember(Name = "parityLayout", Order = 19)]
        public ParityLayout ParityLayout { get; set; }

        /// <summary>Minimum number of disks to which data can be written before this virtual disk goes into Read-Only mode.</summary>
        [DataMember(Name = "physicalDiskRedundancy", Order = 20)]
        public ushort PhysicalDiskRedundancy { get; set; }

        /// <summary>The Physical Sector Size of the virtual disk.</summary>
        [DataMember(Name = "physicalSectorSize", Order = 21)]
        public ulong PhysicalSectorSize { get; set; }

        /// <summary>The fundamental provisioning type of this virtual disk.</summary>
        [DataMember(Name = "provisioningType", Order = 22)]
        public ProvisioningType ProvisioningType { get; set; }

        /// <summary>Indicates whether the virtual disk must retain complete copies of its data even if doing so causes the virtual disk to go Read-Only.</summary>
        [DataMember(Name = "requestNoSinglePointOfFailure", Order = 23)]
        public bool RequestNoSinglePointOfFailure { get; set; }

        /// <summary>Virtual disk size.</summary>
        [DataMember(Name = "size", Order = 24)]
        public ulong Size { get; set; }

        /// <summary>The ID of the UniqueId property: 0 = globally unique (from the device), 1 = unique within the cluster (StorageDevice node GUID is used for the ID generation)</summary>
        [DataMember(Name = "uniqueIdFormat", Order = 25)]
        public ushort UniqueIdFormat { get; set; }

        /// <summary>The usage type of this Virtual Disk.</summary>
        [DataMember(Name = "usage", Order = 26)]
        public VirtualDiskUsage Usage { get; set; }

        /// <summary>Total write-back cache size, in bytes.</summary>
        [DataMember(Name = "WriteCacheSize", Order = 27)]
        public ulong WriteCacheSize { get; set; }

        /// <summary>A list containing the found volume disk numbers - used in a multi-disk virtual disk set</summary>
        [DataMember(Name = "diskNumbers", Order = 28)]
        public DiskNumbersCollection DiskNumbers { get; private set; }
    }
}
