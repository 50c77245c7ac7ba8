/*
 * Builds the Linux storage inventory. Each refresh reloads the hardware device cache, lists disk
 * and volume names through the IWin32 wrapper, and wraps each name in disk or volume metadata
 * before initializing them. StorageMetadataLinux runs the refresh and picks plain, LVM or RAID
 * metadata for each volume. VolumeMetadataLinux exposes one volume's properties from its
 * ILinuxApiVolume and maps cluster ranges to disk sectors. Volumes are initialized only after
 * every disk has been added, because each volume finds its disks by number in the shared Disks
 * list. Partitions that were not listed as volumes are added afterwards as custom volumes, and a
 * failure in that step is only logged.
 */
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Implementation.Storage.LinuxApiWrapper;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Contracts.Raid;

namespace Replay.Common.Implementation.Storage
{
    #region StorageMetadataLinux Class
    /// <summary>
    /// The constructor runs a full refresh, so a new instance is already populated when
    /// construction returns.
    /// </summary>
    public class StorageMetadataLinux : StorageMetadataBase
    {
        #region Fields
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Shared with every disk and volume metadata object created here. Its device cache is
        /// reloaded at the start of each refresh.
        /// </summary>
        private LinuxHardware _linuxHardware;
        private IWin32        _win32;
        private ILvmPartitionMetadataHelper _lvmHelper;
        private IRaidPartitionMetadataHelper _raidHelper;
        #endregion

        #region PublicMethods

        #region Constructor
        /// <exception cref="Win32ApiFailedException">Failed to get the volume name</exception>
        public StorageMetadataLinux(IStorageService storageService, IWin32 win32, LinuxHardware linuxHardware, ILvmPartitionMetadataHelper lvmHelper, IRaidPartitionMetadataHelper raidHelper, bool force = false, bool autoMount = false)
            :base(storageService, win32, null, null)
        {
            _linuxHardware  = linuxHardware;
            _win32  = win32;
            _lvmHelper = lvmHelper;
            _raidHelper = raidHelper;

            // Replay virtual disks are included only when running in the recovery console.
            bool includeReplayVirtualDisks = ConfigurationUtils.IsRecoveryConsole;
            // The refresh must come after the helper fields are assigned, because the build steps
            // read _linuxHardware, _lvmHelper and _raidHelper.
            Refresh(false, includeReplayVirtualDisks, force, autoMount);
        }
        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Names are collected before the lists are cleared, and disks are built before volumes.
        /// Initialization runs last so that each volume can find its disks among the disks already
        /// added.
        /// </summary>
        protected override void PerformRefresh(bool force, bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool autoMount)
        {
            _logger.Trace("Refresh linux hardware devices.");
            // Reload the device cache first so that the partition and disk lookups below see the
            // current devices.
            _linuxHardware.RefreshDevices();

            _logger.Trace("Collect disks names.");
            var disksNames = CollectDisksNames();
            _logger.Trace("Collect volumes names.");
            var volumesNames = CollectVolumesNames();

            _logger.Trace("Clear disks and volumes.");
            // Clearing before the build makes a refresh replace the previous lists instead of
            // appending to them.
            ClearDiskAndVolumes();

            _logger.Trace("Build disks list.");
            BuildDisksList(disksNames);
            _logger.Trace("Build volumes list.");
            BuildVolumesList(volumesNames, includeNonSnapableVolumes);

            _logger.Trace("Collect custom volumes.");
            // Few extra custom volumes
            TryCollectCustomVolumes(volumesNames);

            _logger.Trace("Initialize disks and volumes.");
            // By this point every disk and volume has been added, so each volume can link itself
            // to its disks by number.
            InitializeDisksAndVolumes();
            _logger.Trace("Perform refresh finished.");
        }

        /// <exception cref="Win32ApiFailedException">Failed to enum volumes</exception>
        private IEnumerable<string> CollectVolumesNames()
        {
            return Win32.EnumVolumes();
        }

        private IEnumerable<string> CollectDisksNames()
        {
            return Win32.EnumDisks();
        }

        /// <exception cref="Win32ApiFailedException">Failed CreateFile for disk/volume</exception>
        private void BuildVolumesList(IEnumerable<string> volumesNames, bool includeNonSnapableVolumes = false)
        {
            // The OS family is read once per call and is used only for the RAID level filter
            // below.
            var operatingSystemFamily = CommonMetadataService.GetOSInfo();
            // LVM and RAID metadata are fetched once and reused for every volume, when choosing
            // the metadata type.
            var lvmMetadata = _lvmHelper.GetLvmMetadata(true);
            var raidMetadata = _raidHelper.GetRaidMetadata(true);
            foreach (var volumeName in volumesNames)
            {
                var partition = _linuxHardware.GetPartitionForVolumeName(volumeName);
                var linuxApiVolume = new LinuxApiVolume(volumeName, Win32, partition);
                // Without non-snapable volumes, a volume is kept only if its partition is swap or
                // it is mounted on a fixed drive. For example, an unmounted ext4 partition is
                // skipped, while an unmounted swap partition is kept.
                if (!includeNonSnapableVolumes)
                {
                    if ((partition == null || !partition.IsSwap) && (!linuxApiVolume.IsMount || partition.MountPoint.DriveType != System.IO.DriveType.Fixed))
                    {
                        _logger.Trace("Skipping volume '{0}'. Is mount '{1}'. Drive type '{2}'", volumeName, linuxApiVolume.IsMount, partition.MountPoint != null ? partition.MountPoint.DriveType.ToString() : "(null)");
                        continue;
                    }

                    //Skip RAID with unsupported level
                    if (partition != null && LinuxDisk.IsDeviceRaid(partition.DevicePath))
                    {
                        // Only on CentOS 6 based systems and the two listed Ubuntu families, RAID
                        // devices whose sysfs md/level reads linear or raid0 are skipped. On other
                        // systems, and when the level file is absent, the RAID volume is kept.
                        if (operatingSystemFamily.IsCentos6Based()
                            || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu
                            || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu16)
                        {
                            var raidLevelPath = Path.Combine(partition.SysPath, "md/level");
                            if (File.Exists(raidLevelPath))
                            {
                                // The sysfs value ends with a newline, so it is trimmed before the
                                // exact ordinal comparison. For example, "raid0\n" becomes
                                // "raid0".
                                var raidLevel = File.ReadAllText(raidLevelPath).TrimEnd('\n');
                                if (string.CompareOrdinal(raidLevel, "linear") == 0
                                    || string.CompareOrdinal(raidLevel, "raid0") == 0)
                                {
                                    _logger.Trace(
                                        "Skipping RAID volume '{0}'. device path '{1}', raid level '{2}' on operation system '{3}'",
                                        volumeName,
                                        partition.DevicePath,
                                        raidLevel,
                                        OperatingSystemFamilyConverter.ToOperatingSystemFamilyName(operatingSystemFamily));
                                    continue;
                                }
                            }
                        }
                    }
                }

                VolumeMetadataLinux volumeMetadata;
                // The virtual RAID check runs before the LVM check, so a device that passes both
                // becomes RAID metadata. A device must also appear in the fetched metadata under
                // its GuidName; otherwise it falls through to plain volume metadata.
                if (LinuxDisk.IsDeviceVirtualRaid(partition.DevicePath) && _raidHelper.IsRaidVolume(partition.GuidName, raidMetadata))
                {
                    volumeMetadata = new VolumeMetadataLinuxRaid(linuxApiVolume, this, _win32, _raidHelper, _linuxHardware);
                }
                else if (LinuxDisk.IsDeviceLvm(partition.DevicePath) && _lvmHelper.IsLvmVolume(partition.GuidName, lvmMetadata))
                {
                    volumeMetadata = new VolumeMetadataLinuxLvm(linuxApiVolume, this, _win32, _lvmHelper, _linuxHardware);
                }
                else
                {
                    volumeMetadata = new VolumeMetadataLinux(linuxApiVolume, this, _win32);
                }

                _logger.Trace("Adding volume '{0}'. Mount '{1}'. Drive type '{2}'", volumeName, linuxApiVolume.PrimaryMountPoint, partition.MountPoint != null ? partition.MountPoint.DriveType.ToString() : "(null)");
                AddVolume(volumeMetadata);
            }
        }

        /// <exception cref="Win32ApiFailedException">Failed CreateFile for disk/volume</exception>
        private void BuildDisksList(IEnumerable<string> disksNames)
        {
            // The device transport map is read once and reused to work out the bus type of each
            // disk.
            var devicesTransport = LinuxDisk.GetAllDevicesTransport();
            foreach (var diskName in disksNames)
            {
                var linuxApiDisk = new LinuxApiDisk(diskName, Win32);
                // A disk that reports zero bytes per sector is skipped without a log entry.
                // Because such disks are never added, the sector divisions in volume translation
                // never use a zero sector size from them.
                if (linuxApiDisk.BytesPerSector == 0)
                {
                    continue;
                }

                if (!linuxApiDisk.IsOnline)
                {
                    _logger.Info("Skip offline disk '{0}'", linuxApiDisk.Name);
                    continue;
                }

                // A disk that is unknown to the hardware cache keeps its default bus type and Id.
                var linuxDisk = _linuxHardware.GetDiskByName(diskName);
                if (linuxDisk != null)
                {
                    linuxApiDisk.BusType = LinuxDisk.GetDeviceControllerBusType(linuxDisk.DevicePath, devicesTransport);
                    // The Id comes from the partition's UniqueId when one is found. If it is still
                    // Guid.Empty, it is generated from the disk name instead.
                    var partition = _linuxHardware.GetPartitionForDevice(linuxDisk.DevicePath);
                    if (partition != null)
                    {
                        linuxApiDisk.SetId(partition.UniqueId);
                    }

                    if (linuxApiDisk.Id == Guid.Empty)
                    {
                        linuxApiDisk.SetId(UuidGenerator.GenerateGuid(linuxDisk.Name));
                    }
                }

                // Only disks on a virtual bus are flagged as dynamic.
                linuxApiDisk.IsDynamic = linuxApiDisk.BusType == StorageBusType.Virtual;
                var diskMetadata = new DiskMetadataLinux(linuxApiDisk, this, _lvmHelper, _raidHelper, _linuxHardware);
                AddDisk(diskMetadata);
            }
        }

        /// <summary>
        /// Volumes are initialized before disks. Each foreach casts its entries to the Linux types,
        /// so every entry added to Volumes and Disks must be one of these classes.
        /// </summary>
        private void InitializeDisksAndVolumes()
        {
            foreach (VolumeMetadataLinux volume in Volumes)
            {
                volume.Initialize();
            }
            foreach (DiskMetadataLinux disk in Disks)
            {
                disk.Initialize();
            }
        }
        /// <summary>
        /// PreparePartitionCollections sorts the partitions into four lists, which are added in
        /// this order: GPT unknown, GPT FAT32, MBR FAT12 and MBR unknown. Any exception is logged
        /// and swallowed, so volumes added before the failure remain.
        /// </summary>
        protected override void TryCollectCustomVolumes(IEnumerable<string> hardDiskVolumes)
        {
            try
            {
                IList<GptPartition> gptPartitionUnknowns;
                IList<GptPartition> gptPartitionFat32s;
                IList<MbrPartition> mbrPartitionFat12s;
                IList<MbrPartition> mbrPartitionUnknowns;
                PreparePartitionCollections(
                    hardDiskVolumes,
                    out gptPartitionUnknowns,
                    out gptPartitionFat32s,
                    out mbrPartitionFat12s,
                    out mbrPartitionUnknowns);

                foreach (var gptPartition in gptPartitionUnknowns)
                {
                    AddCustomVolume(gptPartition.DeviceName);
                }

                foreach (var gptPartition in gptPartitionFat32s)
                {
                    AddCustomVolume(gptPartition.DeviceName);
                }

                foreach (var mbrPartition in mbrPartitionFat12s)
                {
                    AddCustomVolume(mbrPartition.DeviceName);
                }

                foreach (var mbrPartition in mbrPartitionUnknowns)
                {
                    AddCustomVolume(mbrPartition.DeviceName);
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to collect custom volumes. This is not fatal and should not break entire metadata process however protection abilities of custom partitions/volumes will be limited");
            }
        }

        /// <summary>
        /// Returns true only when a new volume was added. It returns false when the name has no
        /// hardware partition, when the partition is already listed, or when its file system is
        /// unknown and raw is unsupported.
        /// </summary>
        private bool AddCustomVolume(string name)
        {
            var partition = _linuxHardware.GetPartitionForVolumeName(name);
            if (partition == null)
            {
                return false;
            }

            //do your best to detect volume that already in volume list (because we colected whole partition)
            foreach (IVolumeMetadata volume in VolumesInternal)
            {
                if (string.CompareOrdinal(volume.Label, partition.DevicePath) == 0)
                {
                    return false;
                }
            }

            var customVolume = new VolumeMetadataLinux(new LinuxApiVolume(name, Win32, partition), this, _win32);
            // A custom volume with an unknown file system is added only if the raw file system is
            // supported. In that case its partition is flagged raw.
            if (customVolume.FileSystem == FileSystemType.Unknown)
            {
                if (!LinuxPartition.IsFileSystemSupported("raw"))
                {
                    return false;
                }

                // File system name 'raw' is important to avoid mounting
                partition.SetRaw(true);

            }

            _logger.Trace("Adding custom volume '{0}'. Device path '{1}'", name, partition.DevicePath);
            AddVolume(customVolume);
            return true;
        }
        #endregion
    }
    #endregion

    #region VolumeMetadataLinux Class
    /// <summary>
    /// Adapts one ILinuxApiVolume to the volume metadata contracts. Most properties pass straight
    /// through, while the disk links are built in Initialize.
    /// </summary>
    public class VolumeMetadataLinux : VolumeMetadataBase, ISimpleVolumeMetadata, IVolumeMetadata
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private ILinuxApiVolume   _linuxApiVolume;
        private IStorageMetadata _storageMetadata;

        private VolumeName _name;
        protected IStorageMetadata StorageMetadata { get { return _storageMetadata; } }

        /// <summary>
        /// Null until BuildDisksList runs from Initialize. Disks and IsReadOnly read it, so they
        /// need Initialize to have run first.
        /// </summary>
        protected List<IDiskMetadata> DisksInternal { get; set; }

        #region Constructor
        public VolumeMetadataLinux(ILinuxApiVolume linuxApiVolume, IStorageMetadata storageMetadata, IWin32 win32)
            :base(win32)
        {
            _linuxApiVolume = linuxApiVolume;
            _storageMetadata = storageMetadata;
            // The name carries DisplayName only when a label or mount point exists. Otherwise it
            // falls back to the guid-based form. DisplayName reads _linuxApiVolume, so that field
            // must be assigned before this line.
            if (linuxApiVolume != null && (!string.IsNullOrEmpty(linuxApiVolume.Label) || !string.IsNullOrEmpty(linuxApiVolume.PrimaryMountPoint)))
            {
                _name = new VolumeName(linuxApiVolume.Name, DisplayName);
            }
            else
            {
                _name = new VolumeName(linuxApiVolume.Name);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Links the volume to its disks, then passes each disk's partition list to the API volume
        /// so it can refresh its partition information.
        /// </summary>
        public override void Initialize()
        {
            BuildDisksList();

            foreach (DiskMetadataLinux d in DisksInternal.Cast<DiskMetadataLinux>())
            {
                _linuxApiVolume.UpdatePartitionInfo(d.Partitions);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds one mapping that covers the volume's first extent. The physical sector offset is
        /// StartingOffset / BytesPerSector, and the length is ExtentLength / AllocationUnitSize
        /// rounded up. For example, a 1,048,576-byte start on 512-byte sectors gives sector 2048,
        /// and a 10,000-byte extent with 4096-byte clusters gives 3 clusters. The translator then
        /// maps the requested range, and Single requires exactly one result. Returns null when
        /// there is no extent or disk; exceptions are logged and rethrown.
        /// </summary>
        private LogicalToPhysicalMapping TranslateLogicalRangeToPhysicalSimple(ulong clusterOffset, ulong clusterLength)
        {
            try
            {
                IDiskExtent volumeDiskExtent = GetFirstDiskExtent();

                if (volumeDiskExtent == null)
                {
                    return null;
                }

                IDiskMetadata disk = GetDiskMetadataByNumber(volumeDiskExtent.DiskNumber);
                if (disk == null)
                {
                    return null;
                }

                LogicalToPhysicalMapping logicalToPhysicalMapping = new LogicalToPhysicalMapping();
                logicalToPhysicalMapping.LogicalClusterOffset = 0;
                logicalToPhysicalMapping.PhysicalSectorOffset = volumeDiskExtent.StartingOffset / disk.BytesPerSector;
                logicalToPhysicalMapping.LogicalClusterLength = (ulong)Math.Ceiling((double)volumeDiskExtent.ExtentLength / (double)AllocationUnitSize);
                logicalToPhysicalMapping.DiskNumber = volumeDiskExtent.DiskNumber;

                LogicalToPhysicalMapping[] logicalToPhysicalMappings = new LogicalToPhysicalMapping[] { logicalToPhysicalMapping };

                var simpleTranslator = new LogicalToPhysicalTranslatorSimple(StorageMetadata.Disks, logicalToPhysicalMappings, (uint)AllocationUnitSize);

                return simpleTranslator.TranslateLogicalRangeToPhysical(clusterOffset, clusterLength).Single();
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to translate logical to physical extents. Volume: '{0}'", DeviceName);
                throw;
            }
        }

        private IDiskExtent GetFirstDiskExtent()
        {
            ICollection<IDiskExtent> extents = _linuxApiVolume.DiskExtents.DiskExtents;
            List<IDiskExtent> extentList = new List<IDiskExtent>(extents);

            if (extentList.Count == 0)
            {
                _logger.Debug("No DiskExtents were found for volume '{0}'.", _linuxApiVolume.Name);
                return null;
            }
            // Only the first extent is used; any extra extents are just logged.
            if (extents.Count > 1)
            {
                _logger.Debug("Expected to find only 1 DiskExtent, but found {0} for volume '{1}'.", extents.Count, _linuxApiVolume.Name);
            }
            return extentList[0];
        }

        /// <summary>
        /// Returns the first disk in the storage metadata whose Number matches, or null if none
        /// does.
        /// </summary>
        private IDiskMetadata GetDiskMetadataByNumber(uint diskNumber)
        {
            IDiskMetadata retVal = null;
            foreach (IDiskMetadata disk in _storageMetadata.Disks)
            {
                if (disk.Number == diskNumber)
                {
                    retVal = disk;
                    break;
                }
            }

            if (retVal == null)
            {
                _logger.Debug("Didn't find any disk with number {0}.  Returnning null.", diskNumber);
            }
            return retVal;
        }

        private ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysicalComplex(ulong clusterOffset, ulong clusterLength)
        {
            List<LogicalToPhysicalMapping> retVal = new List<LogicalToPhysicalMapping>();
            // Converts clusters to bytes. For example, cluster 10 with 4096-byte units gives
            // logical offset 40960.
            VolumeLogicalOffset logicalOffset = new VolumeLogicalOffset() { LogicalOffset = clusterOffset * _linuxApiVolume.AllocationUnitSize };

            foreach (VolumePhysicalOffset volumePhysicalOffset in _linuxApiVolume.TranslateLogicalRangeToPhysical(logicalOffset).PhysicalOffsets)
            {
                IDiskMetadata diskMetadata = GetDiskMetadataByNumber(volumePhysicalOffset.DiskNumber);
                // Each physical offset becomes one mapping that keeps the requested cluster offset
                // and length. The byte offset is converted to a sector using that disk's own
                // sector size.
                ulong physicalSector = volumePhysicalOffset.Offset / diskMetadata.BytesPerSector;

                retVal.Add(new LogicalToPhysicalMapping
                {
                    DiskNumber = diskMetadata.Number,
                    LogicalClusterLength = clusterLength,
                    LogicalClusterOffset = clusterOffset,
                    PhysicalSectorOffset = physicalSector,
                });
            }

            return retVal;
        }

        protected override ulong GetRawPartitionTotalSize()
        {
            return _linuxApiVolume.Capacity;
        }
        #endregion

        #region Protected Methods
        /// <exception cref="System.ArgumentException">Volume name not found in storage metadata volume list.</exception>
        protected virtual void BuildDisksList()
        {
            // Rebuilt from scratch on every call. It keeps the storage metadata's disk order and
            // includes only disks whose number is in the volume's DisksNumbers.
            DisksInternal = new List<IDiskMetadata>();
            foreach (IDiskMetadata diskMetadata in _storageMetadata.Disks)
            {
                if (_linuxApiVolume.DisksNumbers.Contains(diskMetadata.Number))
                {
                    DisksInternal.Add(diskMetadata);
                }
            }
        }
        #endregion

        #region IVolumeMetadata Members

        /// <exception cref="System.ArgumentException">clusterOffset is beyond the end of the last cluster</exception>
        public override ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength)
        {
            // For simple volumes the list has a single entry, which is null when no extent or disk
            // was found. Other volumes go through the API volume's own translation.
            if (_linuxApiVolume.IsSimple)
            {
                return new List<LogicalToPhysicalMapping>() { TranslateLogicalRangeToPhysicalSimple(clusterOffset, clusterLength) };
            }
            return TranslateLogicalRangeToPhysicalComplex(clusterOffset, clusterLength);
        }

        public override VolumeName Name
        {
            get
            {
                return _name;
            }
        }

        public override string DeviceName
        {
            get
            {
                return _linuxApiVolume.DeviceName;
            }
        }

        public override long SerialNumber
        {
            get
            {
                return _linuxApiVolume.SerialNumber;
            }
        }

        public override string PrimaryMountPoint
        {
            get
            {
                return _linuxApiVolume.PrimaryMountPoint;
            }
        }

        public override string Label
        {
            get
            {
                return _linuxApiVolume.Label;
            }
        }

        /// <summary>
        /// True if any linked disk is read-only or the file system flags mark the volume read-only.
        /// It casts to the concrete LinuxApiVolume to read those flags.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (DisksInternal.Exists(d => d.IsReadOnly))
                {
                    return true;
                }
                if (((LinuxApiVolume)_linuxApiVolume).VolumeGeneralInfo.FileSystemFlags.HasFlag(FileSystemFlags.FileReadOnlyVolume))
                {
                    return true;
                }

                return false;
            }
        }

        public override IEnumerable<String> AccessPaths
        {
            get
            {
                return _linuxApiVolume.AccessPaths;
            }
        }

        /// <summary>
        /// Preference order is mount point, then label, then the localized volume text formatted
        /// with the GuidName.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(_linuxApiVolume.PrimaryMountPoint))
                {
                    return _linuxApiVolume.PrimaryMountPoint;
                }
                if (!string.IsNullOrEmpty(_linuxApiVolume.Label))
                {
                    return _linuxApiVolume.Label;
                }

                return string.Format(CultureInfo.InvariantCulture, StorageLocalization.Volume, Name.GuidName);
            }
        }

        public override ulong Capacity
        {
            get
            {
                return _linuxApiVolume.Capacity;
            }
        }

        public override ulong FreeSpace
        {
            get
            {
                return _linuxApiVolume.FreeSpace;
            }
        }

        public override ulong AllocationUnitSize
        {
            get
            {
                return _linuxApiVolume.AllocationUnitSize;
            }
        }

        public override bool IsBoot
        {
            get
            {
                return _linuxApiVolume.IsBoot;
            }
        }

        public override bool IsSystem
        {
            get
            {
                return _linuxApiVolume.IsSystem;
            }
        }

        public override bool IsSimple
        {
            get
            {
                return _linuxApiVolume.IsSimple;
            }
        }

        public override ICollection<IDiskMetadata> Disks
        {
            get
            {
                return DisksInternal.AsReadOnly();
            }
        }

        public override uint VolumeIndex
        {
            get
            {
                return _linuxApiVolume.VolumeIndex;
            }
        }

        /// <summary>
        /// ReFS and CSVFS volumes are reported as unsuitable for VSS; every other file system is
        /// not.
        /// </summary>
        public override bool IsNotSuitableForVss
        {
            get
            {
                return _linuxApiVolume.FileSystemType == FileSystemType.ReFs
                       || _linuxApiVolume.FileSystemType == FileSystemType.Csvfs;
            }
        }

        public override IVolumeDiskExtents DiskExtents
        {
            get
            {
                return _linuxApiVolume.DiskExtents;
            }
        }

        /// <summary>
        /// On Linux the boot indicator simply mirrors IsBoot.
        /// </summary>
        public override bool HasBootIndicator
        {
            get { return IsBoot; }
        }

        public override FileSystemType FileSystem
        {
            get { return _linuxApiVolume.FileSystemType; }
        }

        #endregion

        #region ISimpleVolumeMetadata Members

        /// <summary>
        /// Returns the first disk extent, or null when the volume has none.
        /// </summary>
        public IDiskExtent DiskExtent
        {
            get { return GetFirstDiskExtent(); }
        }

        public PartitionType PartitionType
        {
            get { return _linuxApiVolume.PartitionType; }
        }

        #endregion
    }
    #endregion
}
