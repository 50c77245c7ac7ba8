namespace Replay.Core.Contracts.VSphere.DiskVolumes
{
    using System;
    using System.Runtime.Serialization;
    using DatabaseClient.Contracts.Attributes;
    using Replay.Common.Contracts.Storage;
    using Replay.Core.Contracts.VSphere.MetadataCaching;

    /// <summary>
    /// Representation of volume on disk.
    /// </summary>
    [DataContract(Name = "esxVolumeMetadata", Namespace = ManagementServiceSettings.ManagementServices)]
    [DatabaseSerializable(DatabaseGroup = "EsxVolumesMetadataCache")]
    public class EsxVolumeMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxVolumeMetadata"/> class.
        /// </summary>
        public EsxVolumeMetadata()
        {
            // SnapshotMetadata starts non-null for new instances, but UsedCapacity and
            // EsxVolumeExtents are not initialized here and remain null until assigned.
            this.SnapshotMetadata = new EsxVolumeSnapshotMetadata();
        }

        /// <summary>
        /// Gets or sets the snapshot metadata.
        /// </summary>
        [DataMember(Name = "snapshotMetadata", Order = 1)]
        public EsxVolumeSnapshotMetadata SnapshotMetadata { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [TableKey(KeyName = "volumeName")]
        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [DataMember(Name = "displayName", Order = 3)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        [DataMember(Name = "deviceId", Order = 4)]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the capacity in bytes.
        /// </summary>
        [DataMember(Name = "capacityInBytes", Order = 5)]
        public ulong CapacityInBytes { get; set; }

        /// <summary>
        /// Gets or sets the capacity filled in bytes.
        /// </summary>
        [DataMember(Name = "usedCapacity", Order = 6)]
        public EsxVolumeCapacity UsedCapacity { get; set; }

        /// <summary>
        /// Gets or sets the volume extents.
        /// </summary>
        [DataMember(Name = "esxVolumeExtents", Order = 7)]
        public EsxVolumeExtentCollection EsxVolumeExtents { get; set; }

        /// <summary>
        /// Gets or sets the bytes per sectors.
        /// </summary>
        [DataMember(Name = "bytesPerSectors", Order = 8)]
        public ulong BytesPerSector { get; set; }

        /// <summary>
        /// Gets or sets the file system.
        /// </summary>
        [DataMember(Name = "fileSystem", Order = 9)]
        public FileSystemType FileSystem { get; set; }

        /// <summary>
        /// Gets or sets the disk number.
        /// </summary>
        [DataMember(Name = "diskNumber", Order = 10)]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the disk is dynamic.
        /// </summary>
        [DataMember(Name = "isDynamic", Order = 11)]
        public bool IsDynamic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the volume contains system data.
        /// </summary>
        [DataMember(Name = "isSystem", Order = 12)]
        public bool IsSystem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the volume contains boot data.
        /// </summary>
        [DataMember(Name = "isBoot", Order = 13)]
        public bool IsBoot { get; set; }

        /// <summary>
        /// Gets or sets the partition type GUID.
        /// </summary>
        [DataMember(Name = "guidType", Order = 14)]
        public Guid GuidType { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies the partition style of the physical disk that contains the volume, MBR or GPT.
        /// </summary>
        [DataMember(Name = "partitionStyle", Order = 15)]
        public PartitionStyle PartitionStyle { get; set; }

        /// <summary>
        /// Gets or sets a value specifying the IP address of the Agent host who uploaded a snapshot for this volume.
        /// </summary>
        [DataMember(Name = "agentHost", Order = 16)]
        [IndexField]
        [TableKey(KeyName = "agentHost")]
        public string AgentHost { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies the volume index relative to the disk (first volume on disk starts with index 0).
        /// </summary>
        [DataMember(Name = "volumeIndex", Order = 17)]
        public uint VolumeIndex { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies if this is an EFI boot partition, this Contract member will only be populated if the Volume uses GPT partition style
        /// </summary>
        [DataMember(Name = "isEfiPartition", Order = 18)]
        public bool IsEfiPartition { get; set; }

        /// <summary>
        /// Gets or sets a value specifying the serial number for the specified volume.
        /// </summary>
        [DataMember(Name = "volumeSerialNumber", Order = 19)]
        public uint VolumeSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies the number of bytes in an allocation unit.
        /// </summary>
        [DataMember(Name = "allocationUnitSize", Order = 20)]
        public uint AllocationUnitSize { get; set; }

        /// <summary>
        /// Gets a value indicating whether the volume is formatted as an NTFS or ReFS volume or if VSS cannot be guaranteed to work with the data therein.
        /// </summary>
        public bool IsNotSuitableForVss
        {
            // The property has no DataMember, so it is not serialized; it is recomputed from
            // FileSystem on every read.
            get
            {
                // Anything other than NTFS or ReFS counts as unsuitable, including an unset or
                // unknown FileSystem value, so a newly added file system type is reported
                // unsuitable until listed here.
                return this.FileSystem != FileSystemType.Ntfs && this.FileSystem != FileSystemType.ReFs;
            }
        }
    }
}
