/*
 * Base for volumes that occupy a single extent on a single disk. The constructor stores the
 * partition, disk and extent, then opens the volume by its Name and reads its NTFS volume data
 * once. Capacity, free space, cluster size and serial number are all computed from that snapshot
 * and are not refreshed. Subclasses supply the file system, the partition type and the
 * human-readable name, and they may override IsSystemVolume, which runs lazily on the first read
 * of IsSystem.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Win32Api;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.Storage
{
    public abstract class SimpleVolumeMetadataBase : ISimpleVolumeMetadata
    {
        private readonly PartitionInfo _partitionInfo;
        private readonly string _deviceName;
        private readonly IDiskMetadata _diskMetadata;
        private readonly IDiskExtent _diskExtent;
        private readonly IWin32 _win32;
        private readonly Lazy<bool> _isSystem;
        /// <summary>
        /// Assigned only by the constructor, so every later read sees the snapshot taken at
        /// construction.
        /// </summary>
        private NtfsVolumeDataBuffer _ntfsVolumeDataBuffer;

        public uint VolumeIndex { get; private set; }

        public abstract FileSystemType FileSystem { get; }

        public abstract PartitionType PartitionType { get; }

        protected abstract string PartitionHumanReadableName { get; }

        protected SimpleVolumeMetadataBase(
            PartitionInfo partitionInfo,
            IDiskMetadata diskMetadata,
            string deviceName,
            IDiskExtent diskExtent,
            IWin32 win32,
            uint volumeIndex)
        {
            _partitionInfo = partitionInfo;
            _diskMetadata = diskMetadata;
            _deviceName = deviceName;
            _diskExtent = diskExtent;
            _win32 = win32;
            // Lazy defers the virtual IsSystemVolume call until IsSystem is read, which is after
            // the derived constructors have finished.
            _isSystem = new Lazy<bool>(IsSystemVolume);
            // VolumeIndex, _deviceName and _diskExtent must be set before OpenVolume below. Name
            // calls the derived PartitionHumanReadableName, which formats VolumeIndex and
            // DiskExtent.DiskNumber while the derived constructor body has not yet run.
            VolumeIndex = volumeIndex;
            // The handle is disposed as soon as the NTFS data has been read; any exception from
            // opening or querying the volume leaves the constructor, so no instance is created.
            using (var deviceHandle = _win32.OpenVolume(Name))
            {
                _ntfsVolumeDataBuffer = _win32.GetNtfsVolumeData(deviceHandle);
            }
        }

        /// <summary>
        /// A new VolumeName is built on every read.
        /// </summary>
        public VolumeName Name => new VolumeName(_deviceName, PartitionHumanReadableName);

        public string DeviceName => _deviceName;

        public long SerialNumber => _ntfsVolumeDataBuffer.VolumeSerialNumber;

        public string PrimaryMountPoint => null;

        public IEnumerable<string> AccessPaths => new List<string>();

        public string Label => string.Empty;

        public string DisplayName => PartitionHumanReadableName;

        /// <summary>
        /// Cluster count times cluster size; for example, 262,144 clusters of 4096 bytes give
        /// 1,073,741,824 bytes.
        /// </summary>
        public ulong Capacity => (ulong)_ntfsVolumeDataBuffer.TotalClusters*_ntfsVolumeDataBuffer.BytesPerCluster;

        public ulong FreeSpace => (ulong)_ntfsVolumeDataBuffer.FreeClusters*_ntfsVolumeDataBuffer.BytesPerCluster;

        public ulong AllocationUnitSize => _ntfsVolumeDataBuffer.BytesPerCluster;

        /// <summary>
        /// Taken from the partition entry, so it can differ from Capacity, which counts only the
        /// clusters reported in the NTFS data.
        /// </summary>
        public ulong RawPartitionTotalSize => _partitionInfo.PartitionLength;

        public bool IsBoot => false;

        public bool IsSystem => _isSystem.Value;

        public bool IsSimple => true;

        public bool IsReadOnly => _diskMetadata.IsReadOnly;

        /// <summary>
        /// Each read creates a new list holding only this volume's single disk.
        /// </summary>
        public ICollection<IDiskMetadata> Disks => new List<IDiskMetadata>{ _diskMetadata };

        /// <summary>
        /// Each read builds a new collection containing only this volume's one extent.
        /// </summary>
        public IVolumeDiskExtents DiskExtents => new VolumeDiskExtents { DiskExtents = { DiskExtent } };

        public virtual bool IsNotSuitableForVss => false;

        public IDiskExtent DiskExtent => _diskExtent;

        public virtual bool HasBootIndicator => DoesVolumeHaveBootIndicator();

        protected PartitionInfo PartitionInfo => _partitionInfo;

        /// <summary>
        /// The mapping is linear: the extent's byte offset becomes a starting sector, and each
        /// cluster spans AllocationUnitSize / BytesPerSector sectors. For example, an extent at
        /// 1,048,576 bytes on 512-byte sectors starts at sector 2048, and 4096-byte clusters hold 8
        /// sectors, so cluster 10 maps to sector 2048 + 80 = 2128. The result is always a single
        /// mapping that carries the requested length unchanged.
        /// </summary>
        public ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength)
        {
            //this logic is needed for LVM too, but in LVM this is for volume logical clusters -> volume physical clusters mapping.
            //then we map volume physical clusters to disk logical sectors
            //for LVM logical volume we already have volume physical clusters numbers and know on which disk they are

            if (_diskMetadata.BytesPerSector > AllocationUnitSize)
            {
                // A cluster smaller than a sector would make sectorsInCluster round down to zero
                // (512 / 4096 = 0), which would map every cluster onto the volume's first sector,
                // so the call is refused.
                throw new NotSupportedException(SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.VolumeClusterSizeIsSmallerThanDiskSectorSize, AllocationUnitSize, _diskMetadata.BytesPerSector));
            }

            ulong diskSectorOffsetOfVolume = _diskExtent.StartingOffset/_diskMetadata.BytesPerSector;
            // Integer division, so a cluster size that is not a whole multiple of the sector size
            // rounds down; for example, 6144 / 4096 gives 1.
            ulong sectorsInCluster = AllocationUnitSize/_diskMetadata.BytesPerSector;
            ulong diskSectorOffset = diskSectorOffsetOfVolume + clusterOffset*sectorsInCluster;
            var result = new LogicalToPhysicalMapping()
            {
                DiskNumber = _diskMetadata.Number,
                LogicalClusterOffset = clusterOffset,
                LogicalClusterLength = clusterLength,
                PhysicalSectorOffset = diskSectorOffset
            };

            return new List<LogicalToPhysicalMapping> { result };
        }

        /// <summary>
        /// Empty, because all setup happens in the constructor.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// The default for subclasses; it is evaluated at most once, through _isSystem.
        /// </summary>
        protected virtual bool IsSystemVolume()
        {
            return false;
        }

        private bool DoesVolumeHaveBootIndicator()
        {
            if (PartitionInfo.PartitionStyle == PartitionStyle.MBR)
            {
                // The boot flag from the MBR entry is returned as it stands.
                var mbr = PartitionInfo as PartitionInfoMbr;
                return mbr.BootIndicator;
            }

            // On GPT, a boot indicator is reported for an EFI system partition with none of the
            // platform-required, read-only or hidden attribute bits set. It is also reported for
            // any BIOS boot partition, whatever its attributes.
            if (PartitionInfo.PartitionStyle == PartitionStyle.GPT)
            {
                var gpt = PartitionInfo as PartitionInfoGpt;
                return (gpt.PartitionType == GptPartitionType.PartitionSystem
                        && ((gpt.Attributes & GptPartitionType.GptAttributePlatformRequired) == 0
                        && (gpt.Attributes & GptPartitionType.GptBasicDataAttributeReadOnly) == 0
                        && (gpt.Attributes & GptPartitionType.GptBasicDataAttributeHidden) == 0))
                       || gpt.PartitionType == GptPartitionType.PartitionBiosBoot;
            }

            // Partition styles other than MBR and GPT never report a boot indicator.
            return false;
        }
    }
}
