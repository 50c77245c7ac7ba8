/*
 * Wraps one Linux volume for change block tracking. The constructor stores the volume, shadow copy
 * volume, hardware view, driver API and metadata manager, then queries the driver once for the
 * volume's information. The properties and GetDriverVolumeMetadata read that cached copy, and
 * DeleteLogsAndMarkClean and ChangeDriverMetadata keep it in step with what they send to the
 * driver. GetChangedBlocks and GetAllocatedBlocks build bitmaps: whole-partition or single-unit
 * bitmaps for swap, raw and unsupported file systems, and otherwise driver or file-system data
 * adjusted by file extents read from a temporarily mounted snapshot. Feature switches come from
 * app settings, read lazily and cached in static fields shared by every instance.
 */
using Replay.Agent.Contracts;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.Virtualization.Linux;

namespace Replay.Agent.Implementation.Drivers
{
    /// <summary>
    /// This class encapsulates all the functionality related to
    /// managing a volume in Linux.
    /// </summary>
    public class DriverVolumeLinux : IDriverVolume, IDisposable
    {
        /// <summary>
        /// Shared by all instances; the messages include device paths, so one logger serves every
        /// volume.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Volume this instance manages; every driver API call here is keyed by it.
        /// </summary>
        private VolumeName _volumeName;
        /// <summary>
        /// Used only when deleting logs, paired with the volume name.
        /// </summary>
        private VolumeName _shadowCopyVolume;
        /// <summary>
        /// Source of the partition lookups in both bitmap methods; GetAllocatedBlocks also updates
        /// its snapshot records when it replaces an incremental snapshot.
        /// </summary>
        private LinuxHardware _hardware;
        /// <summary>
        /// Cached driver record for the volume, loaded in the constructor and replaced by
        /// ChangeDriverMetadata; the properties treat null as no driver record and return defaults.
        /// </summary>
        private VolumeInformation _volumeInformation;
        private IDriverApi _api;
        /// <summary>
        /// Supplies the extent lists for the metadata, copy-on-write and bitmap storage files, and
        /// reads volume metadata for the consistency check.
        /// </summary>
        private IDriverMetadataManager _driverMetadataManager;

        /// <summary>
        /// Each Enabled/Checked pair caches one app setting. Checked marks that the setting was
        /// read, so later calls skip the configuration lookup, and because the fields are static
        /// the first reading holds for every volume in the process.
        /// </summary>
        private static bool _usingAafslibEnabled = false;
        private static bool _usingAafslibChecked = false;
        private static bool _checkSnapshotConsistentEnabled = false;
        private static bool _checkSnapshotConsistentChecked = false;
        private static bool _usingFileExtentsEnabled = false;
        private static bool _usingFileExtentsChecked = false;
        private static bool _usingAafmaplibEnabled = false;
        private static bool _usingAafmaplibChecked = false;
        private static bool _incrementalSnapshotEnabled = false;
        private static bool _incrementalSnapshotChecked = false;
        private static bool _incrementalVfatSnapshotEnabled = false;
        private static bool _incrementalVfatSnapshotChecked = false;

        #region IDispose

        /// <summary>
        /// Dispose all managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="volume">CBT volume name.</param>
        /// <param name="shadowCopyVolume">CBT shadow copy volume name.</param>
        /// <param name="hardware">Linux hardware with partition information.</param>
        /// <param name="api">Driver API object.</param>
        public DriverVolumeLinux(VolumeName volume, VolumeName shadowCopyVolume, LinuxHardware hardware,
            IDriverApi api, IDriverMetadataManager driverMetadataManager)
        {
            _volumeName = volume;
            _shadowCopyVolume = shadowCopyVolume;
            _hardware = hardware;
            _api = api;
            _driverMetadataManager = driverMetadataManager;

            // Queried here so the properties can answer without a driver call; if the query yields
            // null, the properties fall back to their defaults.
            _volumeInformation = GetVolumeInformation();
        }

        /// <summary>
        /// Enables the ChangeBlockTracking driver for the volume (default epoch and generate new guid is false).
        /// </summary>
        public void Enable()
        {
            // Uses the current epoch, which the EpochNumber property reports as 1 when there is no
            // driver record, and keeps the existing volume id.
            Enable(EpochNumber, false);
        }

        /// <summary>
        /// Overload to managed Enable().
        /// </summary>
        /// <param name="newEpochNumber">The new epoch number.</param>
        /// <param name="generateNewGuid">Determines if a new Guid should be generated.</param>
        public void Enable(uint newEpochNumber, bool generateNewGuid)
        {
            // Passes the caller's epoch straight through; this method does not change the cached
            // volume information.
            _api.EnableVolumeLogging(_volumeName, newEpochNumber, generateNewGuid);
        }

        /// <summary>
        /// Disables the ChangeBlockTracking driver for the volume.
        /// </summary>
        public void Disable()
        {
            // Only the driver state changes; the cached volume information still reports the old
            // flags until it is refreshed by ChangeDriverMetadata.
            _api.DisableVolumeLogging(_volumeName);
        }

        /// <summary>
        /// Deletes logs and marks volume clean
        /// </summary>
        public void DeleteLogsAndMarkClean()
        {
            // Logs are deleted before the volume is marked clean, and the epoch is bumped only
            // after both succeed, so a failure in either call leaves the epoch unchanged.
            _api.DeleteLogs(_volumeName, _shadowCopyVolume);
            _api.SetVolumeShutdownStateClean(_volumeName);

            // Increment the current epoch number
            _volumeInformation.Epoch++;
            // Sends only the epoch flag, so the zero restored and previous arguments are not
            // applied. Example: a cached epoch of 5 becomes 6 locally and 6 is written to the
            // driver, without re-querying.
            _api.SetVolumeInformation(_volumeName, SetVolumeInformationFlags.SetEpochNumber, 0, _volumeInformation.Epoch, 0);
        }

        /// <summary>
        /// Determines changes blocks that have changed since last snapshot / shutdown.
        /// </summary>
        /// <returns>Changed blocks.</returns>
        public IBitmap GetChangedBlocks(CancellationToken cancellationToken)
        {
            // Every path below needs the partition, so a missing one throws before any bitmap is
            // built.
            var partition = _hardware.GetPartitionForVolumeName(_volumeName);
            if (partition == null)
            {
                throw new InvalidOperationException($"Failed to get partition for volume '{_volumeName.DisplayName}'('{_volumeName.GuidName}').");
            }

            if (partition.IsSwap)
            {
                // Swap content is not tracked: the bitmap spans the partition in 8192-byte units
                // but only unit 0 is set. Example: 2,147,483,648 bytes gives 262,144 units with
                // just the first marked.
                var result = new SparseBitmap((ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0));
                result.SetRange(0, 1, true);
                return result;
            }

            if (partition.IsRaw)
            {
                // Raw partitions are sent whole. Example: 10,000,000 bytes / 8192 = 1220.7,
                // rounded up to 1221 units, all set, so the last partial unit is covered.
                var numUnits = (ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0);
                var result = new SparseBitmap(numUnits);
                result.SetRange(0, numUnits, true);
                return result;
            }

            // If the file system is not supported, then sync the whole partition (treat all blocks as dirty)
            FileSystemType fileSystemType = FileSystemTypeConverter.ToFileSystemType(partition.FileSystem);
            // A file system this code does not treat as Linux is normally synced in full; the vfat
            // branch below is the one exception.
            if (!fileSystemType.IsLinux())
            {
                // The vfat shortcut needs a mounted partition with a snapshot, incremental vfat
                // and file-extent switches on, and the aafmaplib switch off; if any check fails,
                // the whole partition is marked.
                if (fileSystemType == FileSystemType.Vfat &&
                    partition.MountPoint != null &&
                    partition.SnapshotVolume != null &&
                    IsIncrementalVfatSnapshotEnabled() &&
                    IsUsingFileExtentsEnabled() &&
                    !IsUsingAafmaplibEnabled())
                {
                    try
                    {
                        // Builds <mount>/.blksnap/AAData.md. TrimEnd keeps a root mount "/" from
                        // producing a doubled separator: "/" becomes "" and the result is
                        // "/.blksnap/AAData.md".
                        var metadataFilePath = partition.MountPoint.MountPath.TrimEnd(Path.DirectorySeparatorChar) +
                            Path.DirectorySeparatorChar +
                            ".blksnap" +
                            Path.DirectorySeparatorChar + "AAData.md";

                        // Sync data
                        string stdOut = "";
                        string stdErr = "";
                        // The metadata file is flushed first so its extents are current on disk; a
                        // nonzero exit code skips the shortcut and falls through to the full
                        // bitmap.
                        if (LinuxUtilities.ExecuteCommand("sync", "-f " + metadataFilePath, ref stdOut, ref stdErr) == 0)
                        {
                            // Starts with no units set, so for vfat only the metadata file's
                            // extents are transferred, not any data changes.
                            SparseBitmap metadataBitmap = new SparseBitmap((ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0));
                            AddMetadataFileExtentsToBitmap(partition.SnapshotVolume.DevicePath, partition.MountPoint.MountPath, partition.MountPoint.MountedFilesystemType, partition.MountPoint.AllocationUnitSize, metadataBitmap);
                            return metadataBitmap;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged at debug level only, because the fallback below still produces a
                        // correct, if full, bitmap.
                        _logger.DebugException(ex, $"Failed to process files extents for device '{partition.DevicePath}'.");
                    }
                }

                // Reached for unsupported file systems and for a vfat shortcut that failed or was
                // skipped.
                var numUnits = (ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0);
                var result = new SparseBitmap(numUnits);
                result.SetRange(0, numUnits, true);
                return result;
            }

            // If the sector size is too large the bitmap blocks will be too small
            // make sure that we are scaling the bitmap to the correct size
            if (partition.SectorSize > 4096u)
            {
                // The driver bitmap is requested per sector, so sectors larger than 4096 bytes are
                // rejected. Example: a sector size of 8192 throws here.
                throw new InvalidOperationException($"Partition {partition.DevicePath} has an invalid sector size of {partition.SectorSize}.  Sector sizes of {4096} or less are supported.");
            }

            if (partition.SnapshotVolume == null)
            {
                // Linux file systems need the snapshot device both for the driver request and for
                // the optional extent pass.
                throw new InvalidOperationException($"Could not find snapshot device for {partition.DevicePath}");
            }

            // One bitmap bit per sector. Example: 1,000,000 bytes with 512-byte sectors is
            // 1953.125, rounded up to 1954.
            var maximumChange = Math.Ceiling(partition.NumberOfBytes / (double)partition.SectorSize);
            // The result is in sector units, unlike the 8192-byte units of the swap, raw and vfat
            // branches.
            var bitmap = _api.GetChangedBlocksForSnapshot(partition.DevicePath,
                partition.SectorSize,
                (ulong)maximumChange);

            // The snapshot is mounted only if extent adjustment or the consistency check is
            // switched on.
            if (IsUsingFileExtentsEnabled() || IsCheckSnapshotConsistentEnabled())
            {
                // Skipped entirely when incremental snapshots are enabled or the file system is
                // XFS; the driver bitmap is then returned unchanged.
                if (!IsIncrementalSnapshotEnabled() && fileSystemType != FileSystemType.Xfs)
                {
                    // Mount snapshot volume as read-only
                    var snapshotDevicePath = partition.SnapshotVolume.DevicePath;
                    // The mount directory is named from the partition's unique id, so different
                    // partitions get different directories under /tmp.
                    var snapshotMountPath = Path.Combine("/tmp", partition.UniqueId.ToString());
                    // Set only after MountDevice returns, so the finally block never unmounts or
                    // deletes a directory that was not mounted.
                    var mounted = false;
                    try
                    {
                        Directory.CreateDirectory(snapshotMountPath);

                        var mountArgs = LinuxUtilities.GetMountArgs(fileSystemType, true, snapshotDevicePath, "");
                        LinuxUtilities.MountDevice(snapshotDevicePath, snapshotMountPath, mountArgs);
                        mounted = true;

                        if (IsUsingFileExtentsEnabled())
                        {
                            // Ext2, ext3 and ext4 skip both exclusions but still get the metadata
                            // file extents added.
                            if (fileSystemType != FileSystemType.Ext2 &&
                                fileSystemType != FileSystemType.Ext3 &&
                                fileSystemType != FileSystemType.Ext4)
                            {
                                // Exclusions run before the metadata extents are added, so an
                                // overlap cannot clear units the metadata file needs. File system
                                // type and unit size come from the live mount point, not the
                                // snapshot.
                                ExcludeCopyOnWriteStorageFileExtentsFromBitmap(snapshotDevicePath, snapshotMountPath, partition.MountPoint.MountedFilesystemType, partition.MountPoint.AllocationUnitSize, bitmap);
                                ExcludeBitmapStorageFileExtentsFromBitmap(snapshotDevicePath, snapshotMountPath, partition.MountPoint.MountedFilesystemType, partition.MountPoint.AllocationUnitSize, bitmap);
                            }

                            // Adds the metadata file extents so the file is sent even when the
                            // driver did not record changes in it.
                            AddMetadataFileExtentsToBitmap(snapshotDevicePath, snapshotMountPath, partition.MountPoint.MountedFilesystemType, partition.MountPoint.AllocationUnitSize, bitmap);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An extent failure is logged and the driver bitmap is returned with
                        // whatever adjustments were already applied.
                        _logger.ErrorException(ex, $"Failed to process files extents for device '{partition.DevicePath}'.");
                    }
                    finally
                    {
                        if (mounted)
                        {
                            try
                            {
                                // The check runs while the snapshot is still mounted; if it
                                // throws, the exception leaves GetChangedBlocks after the unmount
                                // below.
                                if (IsCheckSnapshotConsistentEnabled())
                                {
                                    CheckSnapshotDeviceConsistent(partition, snapshotMountPath);
                                }
                            }
                            finally
                            {
                                // The inner finally unmounts and removes the directory even when
                                // the consistency check throws.
                                LinuxUtilities.UnmountDevice(snapshotMountPath);
                                Directory.Delete(snapshotMountPath);
                            }
                        }
                    }
                }
            }

            // Driver bitmap in sector units, possibly adjusted by the extent pass above.
            return bitmap;
        }

        /// <summary>
        /// Determines allocated blocks at mount point.
        /// </summary>
        /// <returns>Allocated blocks.</returns>
        public IBitmap GetAllocatedBlocks()
        {
            // Same partition lookup and swap and raw handling as GetChangedBlocks, with the same
            // 8192-byte units.
            var partition = _hardware.GetPartitionForVolumeName(_volumeName);
            if (partition == null)
            {
                throw new InvalidOperationException($"Failed to get partition for volume '{_volumeName.DisplayName}'('{_volumeName.GuidName}').");
            }

            if (partition.IsSwap)
            {
                var result = new SparseBitmap((ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0));
                result.SetRange(0, 1, true);
                return result;
            }

            if (partition.IsRaw)
            {
                var numUnits = (ulong)Math.Ceiling(partition.NumberOfBytes / 8192.0);
                var result = new SparseBitmap(numUnits);
                result.SetRange(0, numUnits, true);
                return result;
            }

            FileSystemType fileSystemType = FileSystemTypeConverter.ToFileSystemType(partition.FileSystem);
            // The aafslib path is taken only for Linux file systems; every other case ends with
            // the mount point's own allocated blocks.
            if (IsUsingAafslibEnabled() && fileSystemType.IsLinux())
            {
                // An incremental snapshot is replaced by a new one before the allocation map is
                // read from it.
                if (IsIncrementalSnapshotEnabled() &&
                    partition.SnapshotVolume.IsIncrementalSnapshot)
                {
                    try
                    {
                        // Order matters: cancel in the driver, drop the snapshot from the
                        // partition and the hardware view, request a new one, then attach the new
                        // device to both; a null from either setter throws.
                        _api.CancelSnapshot(partition.DevicePath);
                        partition.RemoveSnapshot();
                        _hardware.RemovePartitionSnapshot(partition.DevicePath);
                        _api.RequestSnapshot(partition.DevicePath);
                        var snapshotDeviceInfo = _api.GetSnapshotForDevice(partition.DevicePath);
                        if (partition.SetSnapshot(snapshotDeviceInfo) == null ||
                            _hardware.SetPartitionSnapshot(snapshotDeviceInfo) == null)
                        {
                            throw new InvalidOperationException($"Failed to set snapshot device '{snapshotDeviceInfo.SnapshotDevice}' for partition '{partition.DevicePath}'.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.ErrorException(ex, $"Failed to start non-incremental snapshot for getting allocated blocks.");
                        // Logged here and rethrown, so the caller sees the failure instead of the
                        // fallback path.
                        throw ex;
                    }
                }

                // Logs the mount point's device, although the information below is read from the
                // snapshot device.
                _logger.Debug("Getting file system information from libaafs for volume {0}", partition.MountPoint.DevicePath);
                FsInfoLinux fsInfoLinux = FileSystemLinux.GetFileSystemInformation(partition.SnapshotVolume.DevicePath);
                // A missing bitmap or a zero block size or count skips to the mount point fallback
                // at the end.
                if (fsInfoLinux != null &&
                    fsInfoLinux.FsBitmap != null &&
                    fsInfoLinux.BlockSize != 0 &&
                    fsInfoLinux.BlockCount != 0)
                {
                    // Sized in file-system blocks. Example: 1,048,576 bytes with 4096-byte blocks
                    // gives 256 blocks.
                    var bitmapFsInfoUnits = new SparseBitmap((ulong)Math.Ceiling(partition.NumberOfBytes / (double)fsInfoLinux.BlockSize));
                    // Loads BlockCount bits from the file-system bitmap starting at block 0.
                    bitmapFsInfoUnits.SetBytes(0, fsInfoLinux.FsBitmap, (ulong)fsInfoLinux.BlockCount);
                    // Converts from BlockSize units to the 8192-byte units the swap and raw
                    // branches use.
                    IBitmap bitmapUnits = bitmapFsInfoUnits.TranslateUnits(fsInfoLinux.BlockSize, 8192);

                    if (IsUsingFileExtentsEnabled() || IsCheckSnapshotConsistentEnabled())
                    {
                        // Unlike GetChangedBlocks, the incremental snapshot switch is not checked
                        // here; only XFS skips the mount.
                        if (fileSystemType != FileSystemType.Xfs)
                        {
                            // Mount snapshot volume as read-only
                            var snapshotDevicePath = partition.SnapshotVolume.DevicePath;
                            var snapshotMountPath = Path.Combine("/tmp", partition.UniqueId.ToString());
                            var mounted = false;
                            try
                            {
                                Directory.CreateDirectory(snapshotMountPath);

                                var mountArgs = LinuxUtilities.GetMountArgs(fileSystemType, true, snapshotDevicePath, "");
                                LinuxUtilities.MountDevice(snapshotDevicePath, snapshotMountPath, mountArgs);
                                mounted = true;

                                if (IsUsingFileExtentsEnabled())
                                {
                                    if (fileSystemType != FileSystemType.Ext2 &&
                                        fileSystemType != FileSystemType.Ext3 &&
                                        fileSystemType != FileSystemType.Ext4)
                                    {
                                        // Here the file system type and block size come from the
                                        // aafslib information rather than the mount point, while
                                        // the bitmap being adjusted is already in 8192-byte units.
                                        ExcludeCopyOnWriteStorageFileExtentsFromBitmap(snapshotDevicePath, snapshotMountPath, fsInfoLinux.FsType, fsInfoLinux.BlockSize, bitmapUnits);
                                        ExcludeBitmapStorageFileExtentsFromBitmap(snapshotDevicePath, snapshotMountPath, fsInfoLinux.FsType, fsInfoLinux.BlockSize, bitmapUnits);
                                    }

                                    AddMetadataFileExtentsToBitmap(snapshotDevicePath, snapshotMountPath, fsInfoLinux.FsType, fsInfoLinux.BlockSize, bitmapUnits);
                                }
                            }
                            catch (Exception ex)
                            {
                                _logger.ErrorException(ex, $"Failed to process files extents for device '{partition.DevicePath}'.");
                            }
                            finally
                            {
                                if (mounted)
                                {
                                    try
                                    {
                                        if (IsCheckSnapshotConsistentEnabled())
                                        {
                                            CheckSnapshotDeviceConsistent(partition, snapshotMountPath);
                                        }
                                    }
                                    finally
                                    {
                                        LinuxUtilities.UnmountDevice(snapshotMountPath);
                                        Directory.Delete(snapshotMountPath);
                                    }
                                }
                            }
                        }
                    }

                    // Returned even when the extent pass failed, with whatever adjustments were
                    // already applied.
                    return bitmapUnits;
                }
            }

            // Used when aafslib is off, the file system is not Linux, or the file-system
            // information was incomplete.
            return partition.MountPoint.GetAllocatedBlocks();
        }

        /// <summary>
        /// Change metadata for the driver volumes
        /// </summary>
        /// <param name="newEpochNumber">New epoch number.</param>
        /// <param name="previousEpochNumber">Previous epoch number.</param>
        /// <param name="restoredEpochNumber">Restored epoch number.</param>
        /// <param name="logFilePath">Path to the log file to use as the snapshot start point</param>
        public void ChangeDriverMetadata(uint? newEpochNumber, uint? previousEpochNumber, uint? restoredEpochNumber, string logFilePath = null)
        {
            _logger.Debug("Setting driver metadata for volume {0}", _volumeName.DisplayName);

            // A flag is set only for each epoch the caller supplies. Example: new 7, previous
            // null, restored 3 sets the epoch and restored flags.
            SetVolumeInformationFlags flags = 0;
            if (newEpochNumber.HasValue)
            {
                flags |= SetVolumeInformationFlags.SetEpochNumber;
            }

            if (previousEpochNumber.HasValue)
            {
                flags |= SetVolumeInformationFlags.SetPreviousEpoch;
            }

            if (restoredEpochNumber.HasValue)
            {
                flags |= SetVolumeInformationFlags.SetRestoredEpoch;
            }

            // Argument order is restored, new, previous; missing values are sent as 0, which the
            // flags leave unused. With the example above this passes 3, 7, 0.
            _api.SetVolumeInformation(_volumeName, flags, restoredEpochNumber ?? 0, newEpochNumber ?? 0, previousEpochNumber ?? 0);
            // Re-queried rather than patched locally, so the cache reflects what the driver
            // accepted.
            _volumeInformation = _api.QueryVolume(_volumeName);
        }

        #region Properties

        /// <summary>
        /// Gets values indicating whether the ChangeBlockTracking driver is
        /// enabled for this volume.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // No driver record means not enabled.
                if (_volumeInformation == null)
                {
                    return false;
                }

                return _volumeInformation.VolumeState.HasFlag(VolumeStateFlags.Enabled);
            }
        }

        /// <summary>
        /// Gets values indicating whether the ChangeBlockTracking driver
        /// recognizes the volume as been clean.
        /// </summary>
        public bool IsClean
        {
            get
            {
                // No driver record means not clean, so callers treat the volume as needing a full
                // pass.
                if (_volumeInformation == null)
                {
                    return false;
                }

                return _volumeInformation.VolumeState.HasFlag(VolumeStateFlags.Clean);
            }
        }

        /// <summary>
        /// Gets values indicating whether the ChangeBlockTracking driver
        /// has a volume id for this volume.
        /// </summary>
        public bool HasId
        {
            get
            {
                // True only when the constructor or ChangeDriverMetadata obtained a driver record.
                return _volumeInformation != null;
            }
        }

        /// <summary>
        /// Gets the unique id for the ChangeBlockTracking driver.
        /// </summary>
        public Guid Id
        {
            get
            {
                if (_volumeInformation == null)
                {
                    // Guid.Empty stands in for an id when there is no driver record.
                    return Guid.Empty;
                }

                return _volumeInformation.Guid;
            }
        }

        /// <summary>
        /// Gets the current epoch number.
        /// </summary>
        public UInt32 EpochNumber
        {
            get
            {
                if (_volumeInformation == null)
                {
                    // Defaults to 1, not 0, matching the default in GetDriverVolumeMetadata and
                    // the epoch that Enable() passes.
                    return 1;
                }

                return _volumeInformation.Epoch;
            }
        }

        /// <summary>
        /// Gets the previous epoch number.
        /// </summary>
        public UInt32 PreviousEpochNumber
        {
            get
            {
                if (_volumeInformation == null)
                {
                    // Zero when there is no driver record.
                    return 0;
                }

                return _volumeInformation.PreviousEpoch;
            }
        }

        /// <summary>
        /// Gets the restored epoch number.
        /// </summary>
        public UInt32 RestoredEpochNumber
        {
            get
            {
                if (_volumeInformation == null)
                {
                    // Zero when there is no driver record.
                    return 0;
                }

                return _volumeInformation.RestoredEpoch;
            }
        }

        /// <summary>
        /// Enumerates the change logs.  Paths are relative to volume (or snapshot shadowcopy mount point)
        /// </summary>
        public IEnumerable<string> EnumerateChangeLogFiles()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Enumerates the change logs and their sizes.  Paths are relative to volume (or snapshot shadowcopy mount point)
        /// </summary>
        public IDictionary<string, ulong> EnumerateChangeLogFilesSizes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the driver settings for a volume 
        /// </summary>
        public DriverVolumeMetadata GetDriverVolumeMetadata()
        {
            // Copies the cached record field by field; the defaults below match the property
            // fallbacks, and new Guid() equals Guid.Empty.
            if (_volumeInformation != null)
            {
                return new DriverVolumeMetadata
                {
                    Id = _volumeInformation.Guid,
                    EpochNumber = _volumeInformation.Epoch,
                    PreviousEpochNumber = _volumeInformation.PreviousEpoch,
                    RestoredEpochNumber = _volumeInformation.RestoredEpoch,
                    IsEnabled = _volumeInformation.VolumeState.HasFlag(VolumeStateFlags.Enabled),
                    IsClean = _volumeInformation.VolumeState.HasFlag(VolumeStateFlags.Clean)
                };
            }
            else
            {
                return new DriverVolumeMetadata
                {
                    Id = new Guid(),
                    EpochNumber = 1,
                    PreviousEpochNumber = 0,
                    RestoredEpochNumber = 0,
                    IsEnabled = false,
                    IsClean = false
                };
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Gets the volume information for a specific volume.
        /// </summary>
        /// <returns>Volume information.</returns>
        private VolumeInformation GetVolumeInformation()
        {
            _logger.Debug("Getting volume information for {0}", _volumeName.DisplayName);
            // May return null; the properties and GetDriverVolumeMetadata handle that case.
            return _api.QueryVolume(_volumeName);
        }
        /// <summary>
        /// Is using aafslib or not in Linux
        /// </summary>
        private bool IsUsingAafslibEnabled()
        {
            // A missing or unparsable value leaves the switch false but still marks it checked, so
            // a later config change is not seen. bool.TryParse accepts "true" and "false" in any
            // letter case.
            if (!_usingAafslibChecked)
            {
                string enableUsingAafslib = System.Configuration.ConfigurationManager.AppSettings["enableUsingAafslib"];
                bool parsedValue = false;
                if (bool.TryParse(enableUsingAafslib, out parsedValue))
                {
                    _usingAafslibEnabled = parsedValue;
                }

                _usingAafslibChecked = true;
            }

            return _usingAafslibEnabled;
        }
        /// <summary>
        /// Is using file extents or not in Linux
        /// </summary>
        private bool IsUsingFileExtentsEnabled()
        {
            // Same lazy read, for the enableUsingFileExtents setting; it gates every extent
            // adjustment and the vfat shortcut.
            if (!_usingFileExtentsChecked)
            {
                string enableUsingFileExtents = System.Configuration.ConfigurationManager.AppSettings["enableUsingFileExtents"];
                bool parsedValue = false;
                if (bool.TryParse(enableUsingFileExtents, out parsedValue))
                {
                    _usingFileExtentsEnabled = parsedValue;
                }

                _usingFileExtentsChecked = true;
            }

            return _usingFileExtentsEnabled;
        }
        /// <summary>
        /// Is using aafmaplib or not in Linux
        /// </summary>
        private bool IsUsingAafmaplibEnabled()
        {
            // Same lazy read, for enableUsingAafmaplib; when true, it disables the vfat shortcut.
            if (!_usingAafmaplibChecked)
            {
                string enableUsingAafmaplib = System.Configuration.ConfigurationManager.AppSettings["enableUsingAafmaplib"];
                bool parsedValue = false;
                if (bool.TryParse(enableUsingAafmaplib, out parsedValue))
                {
                    _usingAafmaplibEnabled = parsedValue;
                }

                _usingAafmaplibChecked = true;
            }

            return _usingAafmaplibEnabled;
        }
        /// <summary>
        /// Is incremental snapshot enabled or not in Linux
        /// </summary>
        private bool IsIncrementalSnapshotEnabled()
        {
            // Same lazy read, for enableIncrementalSnapshot; it skips the mount in
            // GetChangedBlocks and triggers the snapshot swap in GetAllocatedBlocks.
            if (!_incrementalSnapshotChecked)
            {
                string enableIncrementalSnapshotInLinux = System.Configuration.ConfigurationManager.AppSettings["enableIncrementalSnapshot"];
                bool parsedValue = false;
                if (bool.TryParse(enableIncrementalSnapshotInLinux, out parsedValue))
                {
                    _incrementalSnapshotEnabled = parsedValue;
                }

                _incrementalSnapshotChecked = true;
            }

            return _incrementalSnapshotEnabled;
        }
        /// <summary>
        /// Is incremental vfat snapshot enabled or not in Linux
        /// </summary>
        private bool IsIncrementalVfatSnapshotEnabled()
        {
            // Same lazy read, for enableIncrementalVfatSnapshot, consulted only by the vfat
            // branch.
            if (!_incrementalVfatSnapshotChecked)
            {
                string enableIncrementalVfatSnapshotInLinux = System.Configuration.ConfigurationManager.AppSettings["enableIncrementalVfatSnapshot"];
                bool parsedValue = false;
                if (bool.TryParse(enableIncrementalVfatSnapshotInLinux, out parsedValue))
                {
                    _incrementalVfatSnapshotEnabled = parsedValue;
                }

                _incrementalVfatSnapshotChecked = true;
            }

            return _incrementalVfatSnapshotEnabled;
        }
        /// <summary>
        /// Is check snapshot consistent enabled for dev
        /// </summary>
        private bool IsCheckSnapshotConsistentEnabled()
        {
            // Same lazy read, for enableCheckSnapshotConsistent; on its own it is enough to cause
            // a snapshot mount.
            if (!_checkSnapshotConsistentChecked)
            {
                string enableCheckSnapshotConsistent = System.Configuration.ConfigurationManager.AppSettings["enableCheckSnapshotConsistent"];
                bool parsedValue = false;
                if (bool.TryParse(enableCheckSnapshotConsistent, out parsedValue))
                {
                    _checkSnapshotConsistentEnabled = parsedValue;
                }

                _checkSnapshotConsistentChecked = true;
            }

            return _checkSnapshotConsistentEnabled;
        }
        /// <summary>
        /// Add meta data file extents to bitmap
        /// </summary>
        private void AddMetadataFileExtentsToBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap)
        {
            // The total extent length is logged in bytes before the extents are set in the bitmap.
            LinuxFileExtents extents = _driverMetadataManager.GetMetadataFileExtents(devicePath, mountPath, fsType, clusterSize);
            _logger.Debug("Adding metadata file extents '{0}' bytes to transfer", extents.Extents.Sum(e => (long)e.Length));
            LinuxUtilities.AddExtentsToBitmap(extents, bitmap);
        }
        /// <summary>
        /// Exclude copy on write storage file extents from bitmap
        /// </summary>
        private void ExcludeCopyOnWriteStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap)
        {
            // Extents cleared here are not transferred.
            LinuxFileExtents extents = _driverMetadataManager.GetCopyOnWriteStorageFileExtents(devicePath, mountPath, fsType, clusterSize);
            _logger.Debug("Excluding COW storage file extents '{0}' bytes from transfer", extents.Extents.Sum(e => (long)e.Length));
            LinuxUtilities.ExcludeExtentsFromBitmap(extents, bitmap);
        }
        /// <summary>
        /// Exclude bitmap storage file extents from bitmap
        /// </summary>
        private void ExcludeBitmapStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap)
        {
            // Same as the copy-on-write exclusion, for the bitmap storage file's extents.
            LinuxFileExtents extents = _driverMetadataManager.GetBitmapFileExtents(devicePath, mountPath, fsType, clusterSize);
            _logger.Debug("Excluding Bitmap storage file extents '{0}' bytes from transfer", extents.Extents.Sum(e => (long)e.Length));
            LinuxUtilities.ExcludeExtentsFromBitmap(extents, bitmap);
        }
        /// <summary>
        /// Check snapshot device consistent
        /// </summary>
        private void CheckSnapshotDeviceConsistent(LinuxPartition partition, string snapshotMountPath)
        {
            try
            {
                // Reading metadata from the mounted snapshot is the test itself; the result is
                // discarded.
                _driverMetadataManager.GetMetadataForMountPath(snapshotMountPath);
            }
            catch (Exception ex)
            {
                // For diagnosis, reads the live volume's metadata so the warning shows what the
                // snapshot should have matched.
                if (partition != null &&
                    partition.MountPoint != null &&
                    !string.IsNullOrEmpty(partition.MountPoint.MountPath))
                {
                    VolumeMetadataLinux originalMetadata = _driverMetadataManager.GetMetadataForMountPath(partition.MountPoint.MountPath);
                    _logger.Warn($"Failed to check snapshot device consistent. Original volume metadata: Checksum '{originalMetadata.Checksum}', guid '{originalMetadata.Id.ToString()}', flags '{originalMetadata.VolumeStateFlags}', epoch '{originalMetadata.Epoch}', previous epoch '{originalMetadata.PreviousEpoch}', restored epoch '{originalMetadata.RestoredEpoch}', was exported '{originalMetadata.WasExported.ToInt32()}'.");
                }
                else
                {
                    _logger.Warn($"Failed to check snapshot device consistent. Snapshot mount path '{snapshotMountPath}'.");
                }
                // Rethrown so the caller's finally still unmounts and the bitmap method fails.
                throw ex;
            }
        }

        #endregion
    }
}
