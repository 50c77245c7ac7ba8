using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Storage.Quota;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api.NativeTypes;

// ReSharper disable CheckNamespace
namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>Describes the volume</summary>
    [DataContract(Name = "volume", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(LinuxVolume))]
    [KnownType(typeof(Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVDeviceAsVolume))]
    [KnownType(typeof(Replay.Common.Contracts.Rollback.RollbackTargetVolume))]
    [KnownType(typeof(Replay.Common.Contracts.Metadata.Oracle.Rman.RmanBackupAsVolume))]
    public class Volume
    {
        /// <summary>
        /// The rounding step for used space is 100 MiB (104,857,600 bytes). Used space only changes
        /// the hash when it crosses such a step.
        /// </summary>
        private const ulong RoundFactor = 100ul * 1024 * 1024;

        /// <summary>Initializes a new instance of the <see cref="Volume"/> class.</summary>
        public Volume()
        {
            // Both collections start out non-null, so a freshly built volume has nothing null to
            // iterate.
            DiskNumbers = new DiskNumbersCollection();
            MountPoints = new MountPointsCollection();
        }

        /// <summary>Initializes a new instance of the <see cref="Volume"/> class based on the other instance of the class.</summary>
        /// <param name="rightHandSide">Other instance</param>
        public Volume(Volume rightHandSide) : this()
        {
            // The copy is partial. VolumeIndex, PreviousEpochNumber, Quota and IsStorageSpaces are
            // not copied and stay at their defaults.
            DeviceId = rightHandSide.DeviceId;

            // The Name reference is shared with the source, not cloned, so changing its properties
            // affects both volumes.
            Name = rightHandSide.Name;
            DisplayName = rightHandSide.DisplayName;
            SerialNumber = rightHandSide.SerialNumber;

            AllocationUnitSize = rightHandSide.AllocationUnitSize;

            FormattedCapacity = rightHandSide.FormattedCapacity;
            RawCapacity = rightHandSide.RawCapacity;
            UsedCapacity = rightHandSide.UsedCapacity;

            Label = rightHandSide.Label;

            DriverId = rightHandSide.DriverId;
            IsClean = rightHandSide.IsClean;
            IsClusterDisk = rightHandSide.IsClusterDisk;
            ClusterDiskName = rightHandSide.ClusterDiskName;
            ClusterDiskState = rightHandSide.ClusterDiskState;

            IsNotSuitableForVss = rightHandSide.IsNotSuitableForVss;
            FileSystem = rightHandSide.FileSystem;
            PartitionType = rightHandSide.PartitionType;
            IsReadOnly = rightHandSide.IsReadOnly;
            IsDeduplicationEnabled = rightHandSide.IsDeduplicationEnabled;
            ContainsRepository = rightHandSide.ContainsRepository;
            ContainsRunningService = rightHandSide.ContainsRunningService;
            IsSingleInstanceStorageEnabled = rightHandSide.IsSingleInstanceStorageEnabled;
            HasPageFile = rightHandSide.HasPageFile;
            HasBootIndicator = rightHandSide.HasBootIndicator;

            // Mount points are copied into a new collection. A null source leaves this collection
            // empty rather than null.
            MountPoints = new MountPointsCollection();
            if (rightHandSide.MountPoints != null)
            {
                foreach (string mountPoint in rightHandSide.MountPoints)
                    MountPoints.Add(mountPoint);
            }

            IsBoot = rightHandSide.IsBoot;
            IsSystem = rightHandSide.IsSystem;
            IsSimple = rightHandSide.IsSimple;

            // Unlike MountPoints, the source's DiskNumbers is not checked for null, so a source
            // with null DiskNumbers throws here.
            foreach (uint diskNumber in rightHandSide.DiskNumbers)
                DiskNumbers.Add(diskNumber);
        }

        #region DataMembers properties

        /// <summary>Unique device identifier</summary>
        [DataMember(Name = "deviceId", Order = 1)]
        public string DeviceId { get; set; }

        /// <summary>Volume name</summary>
        [DataMember(Name = "name", Order = 2)]
        public VolumeName Name { get; set; }

        /// <summary>Volume display name</summary>
        [DataMember(Name = "displayName", Order = 3)]
        public string DisplayName { get; set; }

        /// <summary>Volume serial number</summary>
        [DataMember(Name = "serialNumber", Order = 4)]
        public long SerialNumber { get; set; }

        /// <summary>Disk drive allocation unit size</summary>
        [DataMember(Name = "allocationUnitSize", Order = 5)]
        public uint AllocationUnitSize { get; set; }

        /// <summary>Total allocation unit capacity</summary>
        [DataMember(Name = "formattedCapacity", Order = 6)]
        public ulong FormattedCapacity { get; set; }

        /// <summary>Raw disk drive capacity</summary>
        [DataMember(Name = "rawCapacity", Order = 7)]
        public ulong RawCapacity { get; set; }

        /// <summary>Volume used space</summary>
        [DataMember(Name = "usedCapacity", Order = 8)]
        public ulong UsedCapacity { get; set; }

        /// <summary>Volume label</summary>
        [DataMember(Name = "label", EmitDefaultValue = false, Order = 9)]
        public string Label { get; set; }

        /// <summary>List of volume mount points (hard disk drive paths).  </summary>
        /// <value>The mount points.</value>
        [DataMember(Name = "mountPoints", EmitDefaultValue = false, Order = 10)]
        public MountPointsCollection MountPoints { get; set; }
        // NOTE: This is a "fake" property (acting as "checker") used to resolve serialization bug
        // when using exclamation mark ("!") in the template markup.
        public bool MountPointsSpecified
        {
            // Governs whether mount points are emitted. Both a null list and an empty list count
            // as absent.
            get { return MountPoints != null && MountPoints.Count > 0; }
        }

        /// <summary>Indicates whether the volume is boot</summary>
        [DataMember(Name = "isBoot", Order = 11)]
        public bool IsBoot { get; set; }

        /// <summary>Indicates whether the volume is system</summary>
        [DataMember(Name = "isSystem", Order = 12)]
        public bool IsSystem { get; set; }

        /// <summary>Indicates whether the volume is simple or multiple</summary>
        [DataMember(Name = "isSimple", Order = 13)]
        public bool IsSimple { get; set; }

        /// <summary>Numbers of the disks containing this volume</summary>
        [DataMember(Name = "diskNumbers", Order = 14)]
        public DiskNumbersCollection DiskNumbers { get; private set; }

        /// <summary>Driver ID for dynamic disks</summary>
        [DataMember(Name = "driverId", EmitDefaultValue = false, Order = 15)]
        public Guid? DriverId { get; set; }

        /// <summary>Indicates that volume is clean (all changes to it are stored on disk)</summary>
        [DataMember(Name = "isClean", EmitDefaultValue = false, Order = 16)]
        public bool? IsClean { get; set; }

        /// <summary>Used to determine the state of a dynamic volume (pre Vista)</summary>
        [DataMember(Name = "previousEpochNumber", EmitDefaultValue = false, Order = 17)]
        public uint? PreviousEpochNumber { get; set; }

        /// <summary>Indicates whether the volume is a cluster disk</summary>
        [DataMember(Name = "isClusterDisk", Order = 18)]
        public bool IsClusterDisk { get; set; }

        /// <summary>Indicates whether the volume can be backup up with VSS Writer component (opposite meaning to get value compatibility with WMI object)</summary>
        [DataMember(Name = "isSuitableForVss", Order = 19)]
        public bool IsNotSuitableForVss { get; set; }

        /// <summary>File system type</summary>
        [DataMember(Name = "fileSystem", Order = 20)]
        public FileSystemType FileSystem { get; set; }

        /// <summary>Partition type</summary>
        [DataMember(Name = "partitionType", Order = 21)]
        public PartitionType PartitionType { get; set; }

        /// <summary>Indicates whether the partition is read only</summary>
        [DataMember(Name = "isReadOnly", Order = 22)]
        public bool IsReadOnly { get; set; }

        /// <summary>Volume index</summary>
        [DataMember(Name = "volumeIndex", Order = 23)]
        public uint VolumeIndex { get; set; }

        /// <summary>Deduplication state of the volume</summary>
        [DataMember(Name = "isDeduplicationEnabled", Order = 24)]
        public bool IsDeduplicationEnabled { get; set; }

        /// <summary>Volume quota</summary>
        [DataMember(Name = "quota", Order = 25)]
        public QuotaSetting Quota { get; set; }

        /// <summary> Indicates whether the current volume contains protection repository</summary>
        [DataMember(Name = "containsRepository", Order = 26)]
        public bool ContainsRepository { get; set; }

        /// <summary> Indicates whether the current volume is a part of Storage Spaces storage layout </summary>
        [DataMember(Name = "isStorageSpaces", Order = 27)]
        public bool IsStorageSpaces { get; set; }

        /// <summary> Indicates whether the current volume contains some running services</summary>
        [DataMember(Name = "containsRunningService", Order = 28)]
        public bool ContainsRunningService { get; set; }

        /// <summary> Cluster Resource Name of a cluster volume </summary>
        [DataMember(Name = "clusterDiskName", Order = 29)]
        public string ClusterDiskName { get; set; }

        /// <summary> Cluster Resource State of a cluster volume </summary>
        [DataMember(Name = "clusterDiskState", Order = 30)]
        public ClusterResourceState ClusterDiskState { get; set; }

        /// <summary>Indicates whether Single Instance Storage on NTFS is enabled on the volume</summary>
        [DataMember(Name = "isSingleInstanceStorageEnabled", Order = 31)]
        public bool IsSingleInstanceStorageEnabled { get; set; }

        /// <summary>Indicates whether the volume holds a page file</summary>
        [DataMember(Name = "hasPageFile", Order = 32)]
        public bool HasPageFile { get; set; }

        /// <summary>Indicates whether this volume is marked as boot</summary>
        [DataMember(Name = "hasBootIndicator", Order = 33)]
        public bool HasBootIndicator { get; set; }
        #endregion

        #region Methods

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // This hash serves as a change fingerprint. It covers only the fields combined here,
            // so changes in other fields, such as mount points or disk numbers, go unnoticed. No
            // Equals override is present.
            var result = SerialNumber.GetHashCode();
            // Null and empty strings contribute nothing, so they hash the same.
            if (!string.IsNullOrEmpty(Label))
                result ^= Label.GetHashCode();

            if (!String.IsNullOrEmpty(DisplayName))
                result ^= DisplayName.GetHashCode();

            if (Quota != null)
                result ^= Quota.GetHashCode();

            if (Name != null)
                result ^= Name.GetHashCode();
            // Boolean hash codes are 1 for true and 0 for false, so each flag toggles only bit 0.
            // Two flags that flip together cancel out.
            result ^= IsDeduplicationEnabled.GetHashCode();
            result ^= FormattedCapacity.GetHashCode();
            // Used space is rounded down to 100 MiB steps, so small amounts of growth do not count
            // as a change. For example, 150 MiB and 199 MiB both give 1, while 200 MiB gives 2.
            result ^= (UsedCapacity / RoundFactor).GetHashCode();
            result ^= ContainsRepository.GetHashCode();
            result ^= ContainsRunningService.GetHashCode();
            result ^= IsSingleInstanceStorageEnabled.GetHashCode();
            return result;
        }
        #endregion
    }

    /// <summary>Represents the array of the volumes</summary>
    [CollectionDataContract(Name = "volumes", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumesCollection : Collection<Volume>
    {
        /// <summary>Initializes a new instance of the <see cref="VolumesCollection"/> class.</summary>
        public VolumesCollection()
        {}

        /// <summary>Initializes a new instance of the <see cref="VolumesCollection"/> class based on other collection.</summary>
        /// <param name="volumes">The volumes collection.</param>
        public VolumesCollection(IList<Volume> volumes) : base(volumes)
        {
        }

        #region Methods

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Stryker disable all
            /* Note: ^ is the XOR binary operator :
             * the result is 1 for each bit which are different between two values.
             * This is important to use XOR, because operator '+' will provide
             * different result for different order of volumes in the list (page file for example).
             * 
             * Illustration:
             * 
             * 011011110000   (28920)     011011110000   (28920)
             * ^         ^                        ^ ^
             * 000000000001       (1)       000000000001       (1)
             * 011011110001   (28921)     011011110001   (28921)
             * 
             * Like this you can also calculate numbers like 011011111111
             */            
            return this.Aggregate(0, (current, volume) => current ^ volume.GetHashCode());
            // Stryker restore all
        }
        #endregion
    }
}
// ReSharper restore CheckNamespace
