/*
 * Builds a per-disk sparse bitmap that marks the sectors holding partition-table and
 * volume-manager metadata, and collects the volumes that use this disk. Initialize must run before
 * GetVolumes or MetadataSectors are used: it fills the volume list from the shared storage
 * metadata, then sizes the bitmap to the disk and chooses a routine by partition style. MBR disks
 * mark the first track, the extended boot record regions and the last MiB. GPT disks mark the
 * areas outside the usable range and the LDM metadata, Microsoft reserved and system partitions.
 * Dynamic disks also mark their last MiB, and LVM, RAID or unknown styles throw unless a subclass
 * overrides them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Logging;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// TVolumeMetadata selects which entries of the storage metadata's volume list
    /// ExtendedPartitionMetadata inspects for logical-volume extents.
    /// </summary>
    public abstract class DiskMetadataBase<TVolumeMetadata> : IDiskMetadata where TVolumeMetadata : VolumeMetadataBase
    {
        /// <summary>
        /// Size in bytes of the region assumed to sit in front of each logical volume inside an
        /// extended partition.
        /// </summary>
        public const ulong ExpectedExtendedBootRecordSize = 1048576UL;
        
        /// <summary>
        /// Size in bytes of the trailing region marked on MBR and dynamic disks.
        /// </summary>
        public const ulong EndDiskPossibleMetadataSize = 1048576UL;

        public const uint MetadataSizeInTracks = 1;

        private readonly IDiskInfo _diskInfo;

        private readonly IStorageMetadata _storageMetadata;

        /// <summary>
        /// Stays null until BuildMetadataSectors runs.
        /// </summary>
        private IBitmap _metaDataSectors;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Stays null until BuildVolumesList runs.
        /// </summary>
        private List<IVolumeMetadata> _volumes;

        protected DiskMetadataBase(IDiskInfo diskInfo, IStorageMetadata storageMetadata)
        {
            _diskInfo = diskInfo;
            _storageMetadata=storageMetadata;
        }

        public virtual IDiskInfo DiskInfo => _diskInfo;

        public virtual string Name => _diskInfo.Name;

        public virtual uint Number => _diskInfo.Number;

        public virtual bool IsDynamic => _diskInfo.IsDynamic;

        public bool IsReadOnly => _diskInfo.IsReadOnly;
        public bool IsOnline => _diskInfo.IsOnline;

        public virtual Guid Id => _diskInfo.Id;

        
        public uint Signature => _diskInfo.Signature;

        public virtual ulong Capacity => _diskInfo.Capacity;

        public virtual ulong BytesPerSector => _diskInfo.BytesPerSector;

        public uint SectorsPerTrack => _diskInfo.DiskGeometryInfo.SectorsPerTrack;

        public uint TracksPerCylinder => _diskInfo.DiskGeometryInfo.TracksPerCylinder;

        public virtual IBitmap MetadataSectors => _metaDataSectors;

        public virtual PartitionStyle PartitionStyle => _diskInfo.PartitionStyle;

        public virtual StorageBusType BusType => _diskInfo.BusType;

        public virtual MediaType MediaType => _diskInfo.MediaType;
        
        public IEnumerable<PartitionInfo> Partitions => _diskInfo.DiskLayoutInfo.Partitions;
        
        public virtual IEnumerable<IDiskArea> DiskAreas { get { yield break; } }

        /// <summary>
        /// Maps a start sector to a sector count and is rebuilt on every get. For example, with
        /// 512-byte sectors, an extended partition at byte 1048576 gives key 2048 with (1048576 +
        /// 512) / 512 = 2049 sectors. A logical extent inside it starting at byte 10485760 adds key
        /// (10485760 - 1048576) / 512 = 18432 with 2048 sectors.
        /// </summary>
        public virtual Dictionary<ulong, ulong> ExtendedPartitionMetadata
        {
            get
            {
                var metadataSectors = new Dictionary<ulong, ulong>();

                foreach (var mbrPartitionInfo in _diskInfo.DiskLayoutInfo.Partitions.OfType<PartitionInfoMbr>()
                    .Where(mbrPartitionInfo => mbrPartitionInfo.PartitionType == PartitionType.PartitionExtended ||
                                               mbrPartitionInfo.PartitionType == PartitionType.PartitionExtdLba))
                {
                    ulong firstSector = mbrPartitionInfo.StartingOffset / _diskInfo.BytesPerSector;

                    // When a key repeats, the first length stays and later ones are ignored.
                    if (!metadataSectors.ContainsKey(firstSector))
                        metadataSectors.Add(firstSector, (ExpectedExtendedBootRecordSize + _diskInfo.BytesPerSector) / _diskInfo.BytesPerSector);

                    foreach (var volumeMetadata in _storageMetadata.Volumes.OfType<TVolumeMetadata>())
                    {
                        // Only volumes that lie entirely on this one disk contribute boot record
                        // ranges.
                        if (volumeMetadata.Disks.Count == 1 &&
                            volumeMetadata.Disks.Single().Number == _diskInfo.Number)
                        {
                            foreach (var diskExtent in volumeMetadata.DiskExtents.DiskExtents)
                            {
                                // The extent must lie wholly inside the extended partition to
                                // count as a logical volume of it.
                                if (diskExtent.StartingOffset >= mbrPartitionInfo.StartingOffset &&
                                    diskExtent.StartingOffset +
                                    diskExtent.ExtentLength <= mbrPartitionInfo.StartingOffset +
                                    mbrPartitionInfo.PartitionLength)
                                {
                                    // The strict comparison skips extents that start within the
                                    // first MiB, so the unsigned subtraction below cannot wrap.
                                    if (ExpectedExtendedBootRecordSize < diskExtent.StartingOffset)
                                    {
                                        ulong extendedRecStartOffset = (diskExtent.StartingOffset - ExpectedExtendedBootRecordSize) / _diskInfo.BytesPerSector;

                                        if (!metadataSectors.ContainsKey(extendedRecStartOffset))
                                            metadataSectors.Add(extendedRecStartOffset,
                                                ExpectedExtendedBootRecordSize / _diskInfo.BytesPerSector);
                                    }
                                }
                            }
                        }
                    }
                }

                return metadataSectors;
            }
        }

        protected ICollection<IVolumeMetadata> Volumes => _volumes;

        protected IStorageMetadata StorageMetadata => _storageMetadata;

        #region Public Methods

        /// <summary>
        /// Requires Initialize first, because _volumes is null until then and AsReadOnly would
        /// throw NullReferenceException.
        /// </summary>
        public virtual ICollection<IVolumeMetadata> GetVolumes()
        {
            return _volumes.AsReadOnly();
        }

        public virtual void Initialize()
        {
            BuildVolumesList();
            BuildMetadataSectors();
        }
        
        #endregion

        #region Protected Methods

        protected virtual void BuildMetadataSectors()
        {
            _logger.Trace("Building metadata sectors for disk '{0}'", _diskInfo.Name);

            // Rounds a partial last sector up. For example, 1000000 bytes / 512 = 1953.125 gives
            // 1954 bits.
            var diskSectors = Math.Ceiling(_diskInfo.Capacity / (double)_diskInfo.BytesPerSector);
            _metaDataSectors = new SparseBitmap((ulong)diskSectors);

            if (_diskInfo.PartitionStyle == PartitionStyle.MBR)
            {
                AddMetadataSectorsForMbr(_metaDataSectors);
            }
            else if (_diskInfo.PartitionStyle == PartitionStyle.GPT)
            {
                AddMetadataSectorsForGpt(_metaDataSectors);
            }
            else if (_diskInfo.PartitionStyle == PartitionStyle.LVM)
            {
                AddMetadataSectorsForLvm(_metaDataSectors);
            }
            else if (_diskInfo.PartitionStyle == PartitionStyle.RAID)
            {
                AddMetadataSectorsForRaid(_metaDataSectors);
            }
            else
            {
                AddMetadataSectorsForUnknown(_metaDataSectors);
            }

            // Adds to the style-specific ranges and does not replace them. Bits already set by the
            // MBR trailing range are simply set again.
            if (_diskInfo.IsDynamic)
            {
                AddMetadataSectorsForDynamic(_metaDataSectors);
            }
        }

        /// <summary>
        /// Marks sectors 0 to sectorsPerTrack - 1. With 63 sectors per track, this covers sectors 0
        /// to 62.
        /// </summary>
        protected virtual void AddMetadataSectorsForMbr(IBitmap bitmap)
        {
            uint sectorsPerTrack = _diskInfo.DiskGeometryInfo.SectorsPerTrack;

            ulong sectorOffset = 0;
            ulong sectorLength = sectorsPerTrack;

            if (sectorOffset + sectorLength <= bitmap.Count)
                bitmap.SetRange(sectorOffset, sectorLength, true);

            _logger.Trace("Added MBR metadata. Offset 0x{0:x} length 0x{1:x}", sectorOffset, sectorLength);

            // Ranges that would run past the end of the bitmap are dropped without a log entry.
            foreach (var kvp in ExtendedPartitionMetadata)
            {
                if (kvp.Key + kvp.Value <= bitmap.Count)
                {
                    bitmap.SetRange(kvp.Key, kvp.Value, true);
                    _logger.Trace("Added extended boot record metadata. Sector offset 0x{0:x}, sector length 0x{1:x}",
                        kvp.Key, kvp.Value);
                }
            }

            // On disks smaller than 1 MiB, the subtraction below would wrap, so the trailing range
            // is skipped.
            if (_diskInfo.Capacity < EndDiskPossibleMetadataSize)
            {
                _logger.Trace("Skip building metadata sector at the end of disk {0}, because the disk capacity {1} is less than possible sector size", _diskInfo.Name, _diskInfo.Capacity);
            }
            else
            {
                // For a 1073741824-byte disk with 512-byte sectors, the offset is (1073741824 -
                // 1048576) / 512 = 2095104 and the length is 2048, so the range ends exactly at
                // sector 2097152, the bitmap size.
                sectorOffset = (_diskInfo.Capacity - EndDiskPossibleMetadataSize) / _diskInfo.BytesPerSector;
                sectorLength = EndDiskPossibleMetadataSize / _diskInfo.BytesPerSector;

                if (sectorOffset + sectorLength <= bitmap.Count)
                    bitmap.SetRange(sectorOffset, sectorLength, true);
            }
        }

        /// <summary>
        /// Expects the layout to be DiskLayoutInfoGpt. Otherwise the as cast yields null and the
        /// first member access throws NullReferenceException.
        /// </summary>
        protected virtual void AddMetadataSectorsForGpt(IBitmap bitmap)
        {
            var gptLayout = _diskInfo.DiskLayoutInfo as DiskLayoutInfoGpt;

            ulong sectorsOffset = 0;
            // Covers everything before the first usable byte, counted from sector 0.
            ulong sectorsOccupied = gptLayout.StartingUsableOffset / _diskInfo.BytesPerSector;
            if ((sectorsOffset + sectorsOccupied) <= bitmap.Count)
                bitmap.SetRange(sectorsOffset, sectorsOccupied, true);

            // Counts the whole sectors after the usable range. The offset is placed so that the
            // range ends at the disk's last whole sector.
            sectorsOccupied = (_diskInfo.Capacity - (gptLayout.StartingUsableOffset + gptLayout.UsableLength)) /
                              _diskInfo.BytesPerSector;
            sectorsOffset = _diskInfo.Capacity / _diskInfo.BytesPerSector - sectorsOccupied;
            if ((sectorsOffset + sectorsOccupied) <= bitmap.Count)
                bitmap.SetRange(sectorsOffset, sectorsOccupied, true);

            // Collects LDM metadata, Microsoft reserved and system partitions for marking. It also
            // records whether any basic data or Linux file system data partition exists.
            var metadataPartitions = new Collection<PartitionInfoGpt>();
            bool containsDataPartition = false;
            foreach (var partition in gptLayout.Partitions.OfType<PartitionInfoGpt>())
            {
                if ( partition.PartitionType == GptPartitionType.PartitionLdmMetadata ||
                    partition.PartitionType == GptPartitionType.PartitionMsftReserved ||
                    partition.PartitionType == GptPartitionType.PartitionSystem)
                    metadataPartitions.Add(partition);

                if (partition.PartitionType == GptPartitionType.PartitionBasicData ||
                    partition.PartitionType == GptPartitionType.PartitionLinuxFileSystemData)
                    containsDataPartition = true;
            }

            foreach (var partition in metadataPartitions)
            {
                sectorsOffset = partition.StartingOffset / _diskInfo.BytesPerSector;
                sectorsOccupied = partition.PartitionLength / _diskInfo.BytesPerSector;
                // An out-of-range partition is never marked. The trace appears only when the disk
                // has no data partition, and otherwise the partition is skipped silently.
                if ((sectorsOffset + sectorsOccupied) > _metaDataSectors.Count && !containsDataPartition)
                {
                    _logger.Trace("We cannot use this metadata sector, because sector size or offset is bigger than disk capacity.\nSector offset {0}, sector length {1}, partition type {2}.\nDisk '{3}' doesn't have data partitions, so it isn't critical", sectorsOffset, sectorsOccupied, partition.PartitionType, _diskInfo.Name);
                }
                else if ((sectorsOffset + sectorsOccupied) <= bitmap.Count)
                    bitmap.SetRange(sectorsOffset, sectorsOccupied, true);
            }
        }

        /// <summary>
        /// Marks the last MiB of the disk with the same range formula as the MBR trailing area.
        /// </summary>
        protected virtual void AddMetadataSectorsForDynamic(IBitmap bitmap)
        {
            if (_diskInfo.Capacity < EndDiskPossibleMetadataSize)
            {
                _logger.Trace("Skip building metadata sector for dynamic disk {0}, because the disk capacity {1} is less than possible sector size", _diskInfo.Name, _diskInfo.Capacity);
                return;
            }

            ulong sectorOffset = (_diskInfo.Capacity - EndDiskPossibleMetadataSize) / _diskInfo.BytesPerSector;
            ulong sectorLength = EndDiskPossibleMetadataSize / _diskInfo.BytesPerSector;

            if (sectorOffset + sectorLength <= bitmap.Count)
            {
                bitmap.SetRange(sectorOffset, sectorLength, true);
                _logger.Trace("Added LDM metadata for dynamic disk. Offset {0}, length {1}", sectorOffset, sectorLength);
            }
        }

        /// <summary>
        /// Adds each volume once, at its first disk whose number matches this disk. Unlike
        /// ExtendedPartitionMetadata, this also includes volumes that span several disks.
        /// </summary>
        protected virtual void BuildVolumesList()
        {
            _volumes = new List<IVolumeMetadata>();

            foreach (var volume in _storageMetadata.Volumes)
            {
                foreach (var disk in volume.Disks)
                {
                    if (disk.Number == Number)
                    {
                        _volumes.Add(volume);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unless a subclass overrides it, Initialize fails on LVM disks.
        /// </summary>
        protected virtual void AddMetadataSectorsForLvm(IBitmap metadataSectors)
        {
            throw new InvalidOperationException(StorageLocalization.CouldNotGetMetadataInformationForDiskWithLvmPartitionStyle);
        }

        protected virtual void AddMetadataSectorsForRaid(IBitmap metadataSectors)
        {
            throw new InvalidOperationException(StorageLocalization.CouldNotGetMetadataInformationForDiskWithRaidPartitionStyle);
        }

        protected virtual void AddMetadataSectorsForUnknown(IBitmap metadataSectors)
        {
            throw new InvalidOperationException(StorageLocalization.CouldNotGetMetadataInformationForDiskWithUnknownPartitionStyle);
        }

        #endregion
    }
}
