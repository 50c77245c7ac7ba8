/*
 * Describes one Linux partition as a volume, answering capacity, free space, allocation, system,
 * boot and file system questions mostly from the LinuxPartition given at construction and its
 * mount point. When the partition is mounted, sizes come from the mount point; when it is not,
 * they are derived from the partition byte count in 512-byte units, and swap gets special
 * handling. System and boot status are decided first from the primary mount point and then from
 * partition table entries held by the base class. UpdatePartitionInfo must run before
 * PartitionType reports anything other than an unused entry.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Mono.Unix.Native;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Storage.LinuxApiWrapper
{
    public class LinuxApiVolume : VolumeInfoBase, ILinuxApiVolume
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Shared by all instances, so the configuration setting is read at most once per process
        /// and later changes to it are not seen.
        /// </summary>
        private static bool _capacityRoundEnabled = false, _capacityRoundChecked = false;

        /// <summary>
        /// Every instance fetches the list of system mount points when it is created.
        /// </summary>
        private readonly List<string> _systemMountPoints = LinuxPartition.GetListSystemMountPoints();
        private readonly LinuxPartition _partition;

        private const string _bootMountPointName = "/boot";
        private const string _efiMountPointName = "/boot/efi";
        private const string _rootMountPointName = "/";

        /// <summary>
        /// Used as the allocation unit size whenever the partition has no mount point.
        /// </summary>
        public const int BytesPerSector = 512;
        /// <summary>
        /// Subtracted from the capacity of an unmounted swap partition to report its free space.
        /// </summary>
        public const int LinuxSwapHeaderSize = 4096;

        private PartitionType _partitionType;

        public LinuxApiVolume(string name, IWin32 win32, LinuxPartition partition)
            : base(name, win32)
        {
            // The partition must be stored before CollectBaseVolumeInfo runs, because that
            // override reads its mount point and device paths.
            _partition = partition;
            // Starting from the unused type lets the MBR branch of UpdatePartitionInfo tell
            // whether a partition entry supplied a type.
            _partitionType = PartitionType.PartitionEntryUnused;
            CollectBaseVolumeInfo(null);
        }

        public override long SerialNumber
        {
            get
            {
                return _partition.VolumeSerialNumber;
            }
        }

        /// <summary>
        /// Reads the appSettings key enableVolumeCapacityRound; a missing value or one that
        /// bool.TryParse rejects leaves rounding off, while "true" in any letter case turns it on.
        /// </summary>
        private bool IsCapacityRoundEnabled()
        {
            if (!_capacityRoundChecked)
            {
                var enableVolumeCapacityRound = ConfigurationManager.AppSettings["enableVolumeCapacityRound"];

                var enableVolumeCapacityRoundValue = false;
                if (bool.TryParse(enableVolumeCapacityRound, out enableVolumeCapacityRoundValue))
                {
                    _capacityRoundEnabled = enableVolumeCapacityRoundValue;
                }

                _capacityRoundChecked = true;
            }

            return _capacityRoundEnabled;
        }

        public override ulong Capacity
        {
            get
            {
                // A volume that is not simple reports the sum of its disk extent lengths, e.g.
                // extents of 1,000,000 and 2,000,000 bytes give 3,000,000; an empty or all-zero
                // extent list falls through to the single-partition rules.
                if (!IsSimple)
                {
                    ulong capacity = 0;
                    foreach (var diskExtent in DiskExtents.DiskExtents)
                    {
                        capacity += diskExtent.ExtentLength;
                    }

                    if (capacity > 0)
                    {
                        return capacity;
                    }
                }

                // With rounding on and a mount point, capacity is counted in whole allocation
                // units, e.g. 1,000 units of 4,096 bytes gives 4,096,000; otherwise it is the
                // partition byte count. TotalAllocationUnits reads Capacity only when there is no
                // mount point, and this branch needs one, so the two never call each other in a
                // loop.
                return (IsCapacityRoundEnabled() && (_partition.MountPoint != null)) ? this.TotalAllocationUnits * this.AllocationUnitSize : this._partition.NumberOfBytes;
            }
        }

        public override ulong FreeSpace
        {
            get
            {
                // An unmounted swap partition reports everything past its header as free, e.g. a
                // 1,073,741,824-byte swap gives 1,073,737,728; any other unmounted partition
                // reports 0.
                if (this._partition.MountPoint == null)
                {
                    return this._partition.IsSwap ?
                         this.Capacity - LinuxApiVolume.LinuxSwapHeaderSize :
                         0;
                }

                return this._partition.MountPoint.FreeSpace;
            }
        }

        public override ulong AllocationUnitSize
        {
            get
            {
                return this._partition.MountPoint != null ? this._partition.MountPoint.AllocationUnitSize : BytesPerSector;
            }
        }

        public override uint TotalAllocationUnits
        {
            get
            {
                // Unmounted partitions derive the count from capacity in 512-byte units, e.g.
                // 1,048,576 bytes gives 2,048; the result is cast to uint.
                return (uint)(this._partition.MountPoint != null ? this._partition.MountPoint.GetTotalAllocationUnits() : this.Capacity / this.AllocationUnitSize);
            }
        }

        public override uint AvailableAllocationUnits
        {
            get
            {
                // Without a mount point this follows FreeSpace, so an unmounted non-swap partition
                // has zero available units.
                return (uint)(this._partition.MountPoint != null ? this._partition.MountPoint.AvailableAllocationUnits : (this.FreeSpace / this.AllocationUnitSize));
            }
        }

        public override bool IsSystem
        {
            get
            {
                return this.DoesVolumeContainSystem();
            }
        }

        public override bool IsBoot
        {
            get
            {
                return this.DoesVolumeHaveBootIndicator();
            }
        }

        protected override bool DoesVolumeContainSystem()
        {
            var system = false;

            // The root mount point or any listed system mount point settles the answer without
            // looking at the partition table.
            if (string.CompareOrdinal(this.PrimaryMountPoint, _rootMountPointName) == 0 || _systemMountPoints.Contains(this.PrimaryMountPoint))
            {
                system = true;
            }
            else
            {
                var partitions = PartitionInfo;
                if (partitions != null && partitions.Count > 0)
                {
                    // FirstOrDefault over key-value pairs yields a default pair whose Value is
                    // null when no entry matches the drive number, which the next check catches.
                    var diskPartitions = partitions.FirstOrDefault(pair => pair.Key == this._partition.Disk.DriveNumber).Value;
                    if (diskPartitions != null)
                    {
                        var thisPartition = diskPartitions.FirstOrDefault(part => part.PartitionNumber == this._partition.PartitionNumber);
                        
                        if (thisPartition != null)
                        {
                            if (thisPartition.PartitionStyle == PartitionStyle.MBR)
                            {
                                var mbrPartInfo = thisPartition as PartitionInfoMbr;
                                // Only these three MBR types count as system; any other MBR type
                                // or a failed cast gives false, and among GPT entries only the
                                // recovery type counts.
                                system = mbrPartInfo != null && (mbrPartInfo.PartitionType == PartitionType.PartitionIfs ||
                                                                 mbrPartInfo.PartitionType == PartitionType.PartitionTorritixEisaFat16 || 
                                                                 mbrPartInfo.PartitionType == PartitionType.PartitionTorritixEisaFat32);
                            }
                            else if (thisPartition.PartitionStyle == PartitionStyle.GPT)
                            {
                                var gptPartInfo = thisPartition as PartitionInfoGpt;
                                system = gptPartInfo != null && gptPartInfo.PartitionType == GptPartitionType.PartitionRecovery;
                            }
                        }
                    }
                }
            }

            return system;
        }

        protected override bool DoesVolumeHaveBootIndicator()
        {
            var boot = false;

            // A volume mounted at /boot or /boot/efi is treated as a boot volume outright.
            if (string.CompareOrdinal(PrimaryMountPoint, _bootMountPointName) == 0 || string.CompareOrdinal(PrimaryMountPoint, _efiMountPointName) == 0)
            {
                boot = true;
            }
            else if (string.CompareOrdinal(PrimaryMountPoint, _rootMountPointName) == 0)
            {
                Stat rootFSStat;
                // For the root volume, boot means /boot lives on the same device as /: both paths
                // are stat-ed and their st_dev values compared. A failed stat of either path
                // leaves the result false.
                var rootFSStatRes = Syscall.stat(_rootMountPointName, out rootFSStat);
                if (rootFSStatRes == 0)
                {
                    // Saved before the second stat call overwrites the same Stat variable.
                    var rootDeviceId = rootFSStat.st_dev;


                    var bootFSStatRes = Syscall.stat(_bootMountPointName, out rootFSStat);
                    boot = bootFSStatRes == 0 && rootDeviceId == rootFSStat.st_dev;
                }
            }
            else
            {
                var partitions = PartitionInfo;
                if (partitions != null && partitions.Count > 0)
                {
                    var diskPartitions = partitions.FirstOrDefault(pair => pair.Key == this._partition.Disk.DriveNumber).Value;
                    if (diskPartitions != null)
                    {
                        var thisPartition = diskPartitions.FirstOrDefault(part => part.PartitionNumber == this._partition.PartitionNumber);

                        if (thisPartition != null)
                        {
                            if (thisPartition.PartitionStyle == PartitionStyle.MBR)
                            {
                                var mbrPartInfo = thisPartition as PartitionInfoMbr;
                                // MBR entries use their boot indicator flag; GPT entries count as
                                // boot when typed as system or BIOS boot partitions.
                                boot = mbrPartInfo != null && mbrPartInfo.BootIndicator;
                            }
                            else if (thisPartition.PartitionStyle == PartitionStyle.GPT)
                            {
                                var gptPartInfo = thisPartition as PartitionInfoGpt;
                                boot = gptPartInfo != null && (
                                       gptPartInfo.PartitionType == GptPartitionType.PartitionSystem ||
                                       gptPartInfo.PartitionType == GptPartitionType.PartitionBiosBoot);
                            }
                        }
                    }
                }
            }
            
            return boot;
        }

        protected override void CollectBaseVolumeInfo(BasicVolumeGeneralInfo basicVolumeGeneralInfo)
        {
            try
            {
                base.CollectBaseVolumeInfo(basicVolumeGeneralInfo);
                IsMount = _partition.MountPoint != null;
                // Prefers the full device path and falls back to the shorter device path;
                // UpdatePartitionInfo later passes this label to the MBR type lookup.
                Label = !string.IsNullOrEmpty(_partition.DeviceFullPath) ? _partition.DeviceFullPath : _partition.DevicePath;
            }
            catch (Exception e)
            {
                // Any failure is logged at trace level and the volume is marked unmounted instead
                // of stopping construction; Label keeps whatever value it had.
                _logger.TraceException(e, "CollectVolumeInformation has thrown an exception");
                IsMount = false;
            }
        }

        public override void UpdatePartitionInfo(IEnumerable<PartitionInfo> partitions)
        {
            base.UpdatePartitionInfo(partitions);
            // The switch uses the style of the whole disk, not of the individual entry, to decide
            // how to read the type.
            switch (_partition.Disk.PartitionStyle)
            {
                case PartitionStyle.MBR:
                    if (partitions != null)
                    {
                        // _partitionType is not reset on entry, so when no matching entry is found
                        // a type from an earlier call is kept.
                        var partition = partitions.FirstOrDefault(p => p.PartitionNumber == _partition.PartitionNumber);
                        if (partition != null)
                        {
                            var mbrPartition = partition as PartitionInfoMbr;
                            if (mbrPartition != null)
                            {
                                _partitionType = mbrPartition.PartitionType;
                            }
                        }
                    }

                    // Reached when no entry matched or the entry itself had the unused type; the
                    // type is then read from the device named by Label, and a failure leaves it
                    // unused.
                    if (_partitionType == PartitionType.PartitionEntryUnused)
                    {
                        try
                        {
                            _partitionType = (PartitionType) LinuxUtilities.GetMbrPartitionType(Label);
                        }
                        catch (Exception e)
                        {
                            _logger.TraceException(e, "Failed to get type of MBR partition '{0}'", Label);
                        }
                    }

                    break;
                case PartitionStyle.GPT:
                    if (partitions != null)
                    {
                        var partition = partitions.FirstOrDefault(p => p.PartitionNumber == _partition.PartitionNumber);
                        if (partition != null)
                        {
                            var gptPartition = partition as PartitionInfoGpt;
                            if (gptPartition != null)
                            {
                                // GPT types are mapped to MBR-style values so PartitionType
                                // reports one enum for both disk styles.
                                _partitionType =
                                    GptPartitionTypeConverter.ToMbrPartitionType(gptPartition.PartitionType, true);
                            }
                        }
                    }

                    break;
                // Styles without a partition entry of their own get a fixed type: file system and
                // disk data count as Unix, mapped or managed devices as non-file-system data, and
                // LVM disks and plain Linux as Linux; Unknown leaves the current type.
                case PartitionStyle.FSDATA:
                case PartitionStyle.DISKDATA:
                    _partitionType = PartitionType.PartitionUnix;
                    break;
                case PartitionStyle.LVM:
                case PartitionStyle.VolumeManagerSlice:
                case PartitionStyle.DmIntegrityMapping:
                case PartitionStyle.DMCRYPT:
                case PartitionStyle.DmThinPool:
                    _partitionType = PartitionType.PartitionNonFsData;
                    break;
                case PartitionStyle.LVMDISK:
                case PartitionStyle.Linux:
                    _partitionType = PartitionType.PartitionLinux;
                    break;
                case PartitionStyle.Unknown:
                    break;
            }
        }

        public override IVolumePhysicalOffsets TranslateLogicalRangeToPhysical(VolumeLogicalOffset volumeLogicalOffset)
        {
            // Offsets at or past capacity are rejected, e.g. with a capacity of 8,192 an offset of
            // 8,192 throws while 8,191 passes.
            if (volumeLogicalOffset.LogicalOffset >= this.Capacity)
            {
                throw new InvalidOperationException($"Requested logical offset '{volumeLogicalOffset.LogicalOffset}' greater or equal of volume capacity '{this.Capacity}'");
            }


            return new VolumePhysicalOffsets();
        }

        #region ILinuxApiVolume

        public FileSystemType FileSystemType
        {
            get
            {
                // Swap and raw are checked before the mount point, so they take precedence over
                // any mounted file system type.
                if (this._partition.IsSwap)
                {
                    return FileSystemType.Swap;
                }
                else if (this._partition.IsRaw)
                {
                    return FileSystemType.Raw;
                }

                FileSystemType fileSystemType;
                // The mounted file system type name is matched to the enum ignoring case; an
                // unmounted partition or an unrecognised name gives Unknown.
                if (this._partition.MountPoint != null && Enum.TryParse(this._partition.MountPoint.MountedFilesystemType, true, out fileSystemType))
                {
                    return fileSystemType;
                }

                return FileSystemType.Unknown;
            }
        }

        public PartitionType PartitionType
        {
            get
            {
                return _partitionType;
            }
        }

        public uint VolumeIndex
        {
            get
            {
                return _partition.PartitionNumber;
            }
        }

        #endregion
    }
}
