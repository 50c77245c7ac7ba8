/*
 * Keeps per-volume blksnap metadata on Linux, rooted at a partition's mount path or, for unmounted
 * partitions, under /.blksnap plus the device path. GetVolumeInformation merges the stored
 * AAData.md record with live blksnap attachment state, rewrites it when it is missing or its GUID
 * no longer matches the partition, and resets a changed volume. Reads, writes and extent queries
 * of AAData.md share one static reader/writer lock per mount-path string, so they are serialized
 * across instances. Edits to the attached-devices list are serialized by a per-instance monitor.
 * File extents come from blksnap or LinuxIOReader, chosen by a config flag read once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using System.Threading;
using System.Configuration;

using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Utilities;

using Replay.Logging;

using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;

namespace Replay.Common.Implementation.Drivers
{
    public partial class DriverMetadataManager : IDriverMetadataManager
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// One reader/writer lock per mount-path string, static so every instance shares it; it
        /// guards AAData.md reads, writes and extent queries. Keys are exact strings, so "/mnt" and
        /// "/mnt/" get separate locks, and entries are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ReaderWriterLockSlim> _metadataFileLocks = new ConcurrentDictionary<string, ReaderWriterLockSlim>();

        private readonly LinuxHardware _hardware;

        private readonly IBlockSnap _blksnap;

        /// <summary>
        /// Cached config flag that chooses LinuxIOReader over blksnap for file extents; together
        /// with _usingAafmaplibChecked it is filled on the first call to IsUsingAafmaplibEnabled
        /// and then reused for the life of the process.
        /// </summary>
        private static bool _usingAafmaplibEnabled = false;

        private static bool _usingAafmaplibChecked = false;

        private bool IsUsingAafmaplibEnabled()
        {
            // App settings are read only once; a missing or non-boolean enableUsingAafmaplib value
            // leaves the flag false, and the check is still marked done so it is not retried.
            if (!_usingAafmaplibChecked)
            {
                string useAafmaplibFlag = ConfigurationManager.AppSettings["enableUsingAafmaplib"];

                bool usingAafmaplibEnabled = false;
                if (Boolean.TryParse(useAafmaplibFlag, out usingAafmaplibEnabled))
                {
                    _usingAafmaplibEnabled = usingAafmaplibEnabled;
                }

                _usingAafmaplibChecked = true;
            }

            return _usingAafmaplibEnabled;
        }

        /// <summary>
        /// First extent offset seen for each volume's AAData.md, recorded by GetMetadataFileExtents
        /// to notice the file moving on disk.
        /// </summary>
        private readonly ConcurrentDictionary<VolumeName, ulong> _mdOffsets = new ConcurrentDictionary<VolumeName, ulong>();

        /// <summary>
        /// Serializes the read-modify-write of the attached-devices list within this instance;
        /// because C# lock is re-entrant, AddDeviceAttachedMetadata and
        /// RemoveDeviceAttachedMetadata can call GetAttachedDevicesFromMetadata while already
        /// holding it.
        /// </summary>
        private readonly object _attachedDevicesLock = new object();

        public DriverMetadataManager(LinuxHardware hardware, IBlockSnap blksnap)
        {
            _hardware = hardware;
            _blksnap = blksnap;
        }

        /// <summary>
        /// Unmounted partitions get a metadata root on the root filesystem named after the device,
        /// e.g. device /dev/sdb1 gives /.blksnap/dev/sdb1, so its files land in
        /// /.blksnap/dev/sdb1/.blksnap; mounted partitions use their mount path.
        /// </summary>
        public static string GetMetadataMountPath(LinuxPartition partition)
        {
            if (partition.MountPoint == null)
            {
                return ("/" + ".blksnap") + partition.DevicePath;
            }

            return partition.GetMountPath();
        }

        /// <summary>
        /// Path of the change-tracking bitmap, &lt;metadata root&gt;/.blksnap/changelog; the file
        /// is not created here.
        /// </summary>
        public string GetBitmapFilePath(VolumeName volume)
        {
            var mountPath = GetMetadataMountPath(_hardware.GetPartitionForVolumeName(volume));

            return Path.Combine(mountPath, ".blksnap", "changelog");
        }

        public string GetCopyOnWriteStorageFilePath(LinuxPartition partition)
        {
            var mountPath = GetMetadataMountPath(partition);

            return Path.Combine(mountPath, ".blksnap", "data");
        }

        public string GetCopyOnWriteStorageFilePath(VolumeName volume)
        {
            var partition = _hardware.GetPartitionForVolumeName(volume);

            return GetCopyOnWriteStorageFilePath(partition);
        }

        /// <summary>
        /// Deletes the copy-on-write storage file if present; a missing file is not an error.
        /// </summary>
        public void RemoveCopyOnWriteStorageFile(LinuxPartition partition)
        {
            var cowStorageFilePath = GetCopyOnWriteStorageFilePath(partition);

            if (System.IO.File.Exists(cowStorageFilePath))
            {
                System.IO.File.Delete(cowStorageFilePath);
            }
        }

        public void RemoveCopyOnWriteStorageFile(VolumeName volume)
        {
            var cowStorageFilePath = GetCopyOnWriteStorageFilePath(volume);

            if (System.IO.File.Exists(cowStorageFilePath))
            {
                System.IO.File.Delete(cowStorageFilePath);
            }
        }

        /// <summary>
        /// Returns the device paths stored one per line in
        /// &lt;metadataPath&gt;/.blksnap/attached-devices; the directory and an empty file are
        /// created first when missing, so a fresh path yields an empty list.
        /// </summary>
        public List<string> GetAttachedDevicesFromMetadata(string metadataPath = "/")
        {
            lock (_attachedDevicesLock)
            {
                return new List<string>(System.IO.File.ReadAllLines(GetAttachedDevicesMetadataFile(metadataPath)));
            }
        }

        /// <summary>
        /// Records a device path in the attached-devices list. For devices that are neither RAID
        /// nor LVM it refuses to mix a whole disk with its partitions: adding /dev/sda while
        /// /dev/sda1 is listed, or /dev/sda1 while /dev/sda is listed, throws
        /// InvalidOperationException. A path already listed is not added again and the file is not
        /// rewritten.
        /// </summary>
        public void AddDeviceAttachedMetadata(string devicePath, string metadataPath = "/")
        {
            lock (_attachedDevicesLock)
            {
                var attachedDevices = GetAttachedDevicesFromMetadata(metadataPath);

                if (!LinuxDisk.IsDeviceRaid(devicePath) && (!LinuxDisk.IsDeviceLvm(devicePath)))
                {
                    // A child here is any listed path that starts with the parent path under
                    // ordinal comparison and is not the same device.
                    if (_hardware.IsDeviceParent(devicePath))
                    {
                        // It is the parent, but one of the children was attached
                        if (!string.IsNullOrEmpty(attachedDevices.FirstOrDefault(d => (d.StartsWith(devicePath, StringComparison.Ordinal)) && !LinuxHardware.IsDeviceSame(d, devicePath))))
                        {
                            throw new InvalidOperationException($"Failed to add attached device metadata for '{devicePath}'. The child device already added.");
                        }
                    }
                    else
                    {
                        // It is the child, but the parent was attached
                        if (attachedDevices.Contains(_hardware.GetParentDevicePath(devicePath)))
                        {
                            throw new InvalidOperationException($"Failed to add attached device metadata for '{devicePath}'. The parent device already added.");
                        }
                    }
                }

                if (!attachedDevices.Contains(devicePath))
                {
                    attachedDevices.Add(devicePath);
                    SaveAttachedDevices(attachedDevices, metadataPath);
                }
            }
        }

        public VolumeInformation GetVolumeInformation(string mountPath)
        {
            var partition = _hardware.GetPartitionForMountPath(mountPath);

            return GetVolumeInformation(partition);
        }

        public VolumeInformation GetVolumeInformation(VolumeName volumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            return GetVolumeInformation(partition);
        }

        /// <summary>
        /// Builds the volume's information from AAData.md plus live blksnap state and may write it
        /// back. A stored GUID that no longer matches the partition, outside the recovery console,
        /// means the partition changed: the device is detached from blksnap, its paths are dropped
        /// from the attached-devices list under / and its copy-on-write file is deleted, then the
        /// GUID is replaced. Without readable metadata a default object is used.
        /// </summary>
        public VolumeInformation GetVolumeInformation(LinuxPartition partition)
        {
            var mountPath = GetMetadataMountPath(partition);

            VolumeInformation vi;

            var isProtectable = false;
            var shouldSetGuid = false;

            // Try to get volume information metatdata file.
            var volumeMetadata = GetVolumeInfoMetadataFileSafe(mountPath);
            // Dummy is the sentinel returned when the file is missing or cannot be read.
            if (volumeMetadata != VolumeMetadataLinux.Dummy)
            {
                vi = volumeMetadata.ToVolumeInformation();

                if (vi.Guid != partition.UniqueId && !ConfigurationUtils.IsRecoveryConsole)
                {
                    // HACK. This is done to remove attached device with old GUID from attached device metadata
                    if (_blksnap.IsDeviceAttached(partition.DevicePath))
                    {
                        _logger.Debug($"Detaching device '{partition.DevicePath}' from blksnap.");

                        // Detach errors are swallowed so the metadata cleanup below still runs.
                        try
                        {
                            _blksnap.DetachDevice(partition.DevicePath);
                        }
                        catch
                        { }
                    }
                    // END OF HACK

                    if (!string.IsNullOrEmpty(partition.DeviceFullPath))
                    {
                        // Both the full and the short device path are removed from the list kept
                        // under /.
                        RemoveDeviceAttachedMetadata(partition.DeviceFullPath);
                    }
                    RemoveDeviceAttachedMetadata(partition.DevicePath);

                    RemoveCopyOnWriteStorageFile(partition);
                }
            }
            else
            {
                // With no readable metadata the object starts from defaults (epoch 1, empty GUID);
                // only fixed, non-snapshot partitions get a new AAData.md written below.
                vi = new VolumeInformation();

                if ((partition.Disk.DriveType == DriveType.DriveFixed) && !partition.IsSnapshot)
                {
                    isProtectable = true;
                }
            }

            // Update partition GUID to link it with volume information metadata when partition is changed.
            if (vi.Guid == Guid.Empty || (vi.Guid != partition.UniqueId && !ConfigurationUtils.IsRecoveryConsole))
            {
                // Reached for a default object with an empty GUID or for a mismatched stored GUID;
                // in the recovery console a mismatched non-empty stored GUID is kept as read.
                vi.Guid = partition.UniqueId;

                // The new GUID is persisted only for fixed, non-snapshot partitions; other
                // partitions carry it in memory only.
                if ((partition.Disk.DriveType == DriveType.DriveFixed) && !partition.IsSnapshot)
                {
                    shouldSetGuid = true;
                }
            }

            // Set Enabled flag according to the device attachment state.
            if (IsEnabled(partition))
            {
                // Enabled and Clean are recomputed from blksnap on every call and override
                // whatever bits were stored in the file.
                vi.VolumeState |= VolumeStateFlags.Enabled;
            }
            else
            {
                vi.VolumeState &= ~VolumeStateFlags.Enabled;
            }

            // Set Clean flag according to the device attachment state.
            if (IsClean(partition))
            {
                vi.VolumeState |= VolumeStateFlags.Clean;
            }
            else
            {
                vi.VolumeState &= ~VolumeStateFlags.Clean;
            }

            // A write happens only when metadata was missing or the GUID was replaced, and the
            // written flags include the live Enabled and Clean bits just computed.
            if (isProtectable || shouldSetGuid)
            {
                _logger.Debug("Protecteble partition '{0}' had not {1} file. Creating it.", partition.DevicePath, "AAData.md");
                SetVolumeInfoMetadataFile(mountPath, vi.ToVolumeMetadata());
            }

            return vi;
        }

        public bool IsBitmapFilePresent(VolumeName volumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            return IsBitmapFilePresent(partition);
        }

        /// <summary>
        /// False when either the .blksnap directory or its changelog file is missing; nothing is
        /// created.
        /// </summary>
        public bool IsBitmapFilePresent(LinuxPartition partition)
        {
            var mountPath = GetMetadataMountPath(partition);

            var directory = Path.Combine(mountPath, ".blksnap");

            if (!Directory.Exists(directory))
            {
                return false;
            }

            return System.IO.File.Exists(Path.Combine(directory, "changelog"));
        }

        public bool IsCopyOnWriteFilePresent(LinuxPartition partition)
        {
            var mountPath = GetMetadataMountPath(partition);

            var directory = Path.Combine(mountPath, ".blksnap");

            if (!Directory.Exists(directory))
            {
                return false;
            }

            return System.IO.File.Exists(Path.Combine(directory, "data"));
        }

        public bool IsClean(VolumeName volumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            return IsClean(partition);
        }

        /// <summary>
        /// Swap and raw partitions count as clean. Otherwise a partition is clean only if blksnap
        /// lists it as attached and, for a Linux filesystem, does not mark it dirty; an attached
        /// non-Linux filesystem is clean whatever its dirty bit. A failed blksnap query is logged
        /// and answered false.
        /// </summary>
        public bool IsClean(LinuxPartition p)
        {
            if (p.IsSwap || p.IsRaw) return true;

            List<BlockSnapDevice> attachedDevices = null;

            try
            {
                attachedDevices = _blksnap.GetAttachedDevices();
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Failed to get attached devices.");
            }

            if (attachedDevices == null) return false;

            // SingleOrDefault throws InvalidOperationException if blksnap reports the same device
            // path twice; matching is exact string equality on DevicePath.
            var attachedDevice = attachedDevices.SingleOrDefault(d => d.VolumeDevice == p.DevicePath);

            if (attachedDevice != null)
            {
                if (!Replay.Common.Contracts.Utilities.Converters.FileSystemTypeConverter.ToFileSystemType(p.FileSystem).IsLinux())
                    return true;
                return !attachedDevice.IsDirty;
            }

            return false;
        }

        public bool IsEnabled(VolumeName volumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            return IsEnabled(partition);
        }

        /// <summary>
        /// Enabled means blksnap currently lists the partition's device path as attached; swap and
        /// raw partitions are always enabled, and a failed query yields false.
        /// </summary>
        public bool IsEnabled(LinuxPartition p)
        {
            if (p.IsSwap || p.IsRaw) return true;

            List<BlockSnapDevice> attachedDevices = null;

            try
            {
                attachedDevices = _blksnap.GetAttachedDevices();
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Failed to get attached devices.");
            }

            if (attachedDevices == null) return false;

            return attachedDevices.Any(d => d.VolumeDevice == p.DevicePath);
        }

        /// <summary>
        /// List.Remove drops only the first matching line, and the file is rewritten only when the
        /// path was present.
        /// </summary>
        public void RemoveDeviceAttachedMetadata(string devicePath, string metadataPath = "/")
        {
            lock (_attachedDevicesLock)
            {
                var attachedDevices = GetAttachedDevicesFromMetadata(metadataPath);
                if (attachedDevices.Contains(devicePath))
                {
                    attachedDevices.Remove(devicePath);
                    SaveAttachedDevices(attachedDevices, metadataPath);
                }
            }
        }

        /// <summary>
        /// Serializes the information into AAData.md under the mount path, taking the write lock
        /// and creating the directory and file when needed; the other overloads resolve a partition
        /// to its metadata root and end here.
        /// </summary>
        public void WriteVolumeInformation(string mountPath, VolumeInformation vi)
        {
            var volumeMetadata = vi.ToVolumeMetadata();
            SetVolumeInfoMetadataFile(mountPath, volumeMetadata);
        }

        public void WriteVolumeInformation(VolumeName volumeName, VolumeInformation vi)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            WriteVolumeInformation(partition, vi);
        }

        public void WriteVolumeInformation(LinuxPartition p, VolumeInformation vi)
        {
            WriteVolumeInformation(GetMetadataMountPath(p), vi);
        }

        /// <summary>
        /// Returns the on-disk extents of AAData.md under the mount path's read lock, so
        /// SetVolumeInfoMetadataFile cannot rewrite the file in the middle of the query. The first
        /// extent offset is remembered per volume on the first success; a later different offset is
        /// only logged and never stored. For example, stored 40960 and then seen 81920 logs the
        /// change on every such call and keeps 40960.
        /// </summary>
        public LinuxFileExtents GetMetadataFileExtents(VolumeName volumeName)
        {
            var mountPath = string.Empty;
            var path = GetMetadataFilePath(volumeName, out mountPath);

            try
            {
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .EnterReadLock();

                // An empty result, from a missing file, an unmounted partition or a failed lookup,
                // leaves _mdOffsets untouched.
                var extents = GetFileExtents(path, volumeName);

                if (extents.Extents.Any())
                {
                    var currentOffset = extents.Extents.First().Offset;
                    if (_mdOffsets.ContainsKey(volumeName) && _mdOffsets[volumeName] != currentOffset)
                    {
                        _logger.Info("Offset of the {0} has been changed from {1} to {2}.", path, _mdOffsets[volumeName], currentOffset);
                    }
                    else
                    {
                        _mdOffsets[volumeName] = currentOffset;
                    }
                }

                return extents;
            }
            catch (Exception e)
            {
                _logger.Error("Failed to get extents of the file {0}.", path);

                throw e;
            }
            finally
            {
                // The lock is looked up again by key; GetOrAdd returns the instance already
                // stored, so the same lock entered above is released.
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .ExitReadLock();
            }
        }

        /// <summary>
        /// Variant for a caller that already knows the device, mount path, filesystem type and
        /// cluster size; it takes no lock and tracks no offset.
        /// </summary>
        public LinuxFileExtents GetMetadataFileExtents(string devicePath, string mountPath, string fsType, ulong clusterSize)
        {
            var path = System.IO.Path.Combine(mountPath, ".blksnap", "AAData.md");

            return GetFileExtents(devicePath, path, fsType, clusterSize);
        }

        /// <summary>
        /// Unlike the AAData.md variant, no lock is taken and no offset is recorded.
        /// </summary>
        public LinuxFileExtents GetBitmapFileExtents(VolumeName volumeName)
        {
            var path = GetBitmapFilePath(volumeName);

            return GetFileExtents(path, volumeName);
        }

        public LinuxFileExtents GetBitmapFileExtents(string devicePath, string mountPath, string fsType, ulong clusterSize)
        {
            var path = System.IO.Path.Combine(mountPath, ".blksnap", "changelog");

            return GetFileExtents(devicePath, path, fsType, clusterSize);
        }

        public LinuxFileExtents GetCopyOnWriteStorageFileExtents(VolumeName volumeName)
        {
            var path = GetCopyOnWriteStorageFilePath(volumeName);

            return GetFileExtents(path, volumeName);
        }

        public LinuxFileExtents GetCopyOnWriteStorageFileExtents(string devicePath, string mountPath, string fsType, ulong clusterSize)
        {
            var path = System.IO.Path.Combine(mountPath, ".blksnap", "data");

            return GetFileExtents(devicePath, path, fsType, clusterSize);
        }

        public VolumeMetadataLinux GetMetadataForMountPath(string mountPath)
        {
            return GetVolumeInfoMetadataFileSafe(mountPath);
        }

        /// <summary>
        /// The default "/" resolves to /.blksnap/attached-devices; the call ensures both the
        /// directory and the file exist.
        /// </summary>
        private string GetAttachedDevicesMetadataFile(string path = "/")
        {
            var devicesStateFile = string.Empty;

            CreateMetadataFileIfNotExists(CreateMetadataDirectory(path), "attached-devices", out devicesStateFile);

            return devicesStateFile;
        }

        /// <summary>
        /// Overwrites the whole file with one path per line; callers hold _attachedDevicesLock
        /// around the read-modify-write.
        /// </summary>
        private void SaveAttachedDevices(List<string> attachedDevices, string path = "/")
        {
            var attachedDevicesFile = GetAttachedDevicesMetadataFile(path);

            System.IO.File.WriteAllLines(attachedDevicesFile, attachedDevices);
        }

        /// <summary>
        /// Ensures &lt;mountPath&gt;/.blksnap exists and returns its path. Group and permissions
        /// are set only on directories created here, never on existing ones.
        /// </summary>
        private static string CreateMetadataDirectory(string mountPath)
        {
            if (!System.IO.Directory.Exists(mountPath))
            {
                System.IO.Directory.CreateDirectory(mountPath);

                SetDiskGroupAndPermissions(mountPath);
            }

            var replayDirectory = System.IO.Path.Combine(mountPath, ".blksnap");

            //create MetadataDirectory
            if (!System.IO.Directory.Exists(replayDirectory))
            {
                System.IO.Directory.CreateDirectory(replayDirectory);

                SetDiskGroupAndPermissions(replayDirectory);

                // chattr runs with +C; any failure or exception is ignored so directory creation
                // still succeeds.
                try
                {
                    string output=null;
                    string error=null;
                    string args = "+C";
                    LinuxUtilities.ExecuteCommand("chattr", args, ref output, ref error, -1, false);
                }
                catch (Exception)
                {
                }
            }

            return replayDirectory;
        }

        /// <summary>
        /// Always sets the out path; returns true only when it created a new empty file, whose
        /// group and permissions are then set.
        /// </summary>
        private static bool CreateMetadataFileIfNotExists(string directory, string filename, out string metadataFilePath)
        {
            metadataFilePath = System.IO.Path.Combine(directory, filename);
            var fileCreated = false;
            if (!System.IO.File.Exists(metadataFilePath))
            {
                // The using block closes the handle File.Create opens, leaving a zero-length file.
                using (System.IO.File.Create(metadataFilePath)) { }
                SetDiskGroupAndPermissions(metadataFilePath);
                fileCreated = true;
            }
            return fileCreated;
        }

        private static void SetDiskGroupAndPermissions(string path)
        {
            LinuxUtilities.SetDiskGroupAndPermissions(path, "disk");
        }

        /// <summary>
        /// Reads AAData.md under the mount path's read lock. Each failure throws its own exception
        /// type: ArgumentNullException for an empty path, ArgumentException for a missing mount
        /// directory, FileNotFoundException for a missing file. GetVolumeInfoMetadataFileSafe turns
        /// each into its own log message.
        /// </summary>
        private VolumeMetadataLinux GetVolumeInfoMetadataFile(string mountPath)
        {
            try
            {
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .EnterReadLock();

                if (string.IsNullOrEmpty(mountPath))
                {
                    throw new ArgumentNullException(mountPath);
                }

                if (!System.IO.Directory.Exists(mountPath))
                {
                    _logger.Debug("Mount point '{0}' not found.", mountPath);
                    throw new ArgumentException($"Mount point '{mountPath}' not found.", mountPath);
                }

                var metadataPath = System.IO.Path.Combine(mountPath, ".blksnap", "AAData.md");
                if (!System.IO.File.Exists(metadataPath))
                {
                    _logger.Debug("Metadata file '{0}' not found.", metadataPath);
                    throw new FileNotFoundException($"Metadata file '{metadataPath}' not found.");
                }

                using (var fileStream = System.IO.File.OpenRead(metadataPath))
                {
                    return ReadMetadata(fileStream);
                }
            }
            finally
            {
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .ExitReadLock();
            }
        }

        /// <summary>
        /// Holds the write lock across directory creation, file creation and the write, so readers
        /// in this process using the same mount-path key wait until the write finishes.
        /// </summary>
        private void SetVolumeInfoMetadataFile(string mountPath, VolumeMetadataLinux metadata)
        {
            try
            {
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .EnterWriteLock();

                var metadataDir = CreateMetadataDirectory(mountPath);
                var metadataPath = string.Empty;

                if (CreateMetadataFileIfNotExists(metadataDir, "AAData.md", out metadataPath))
                {
                    _logger.Debug("Volume information metadata file was not found mount point '{0}'. Now it will be created.", mountPath);
                }

                WriteMetadata(metadataPath, metadata);
            }
            finally
            {
                _metadataFileLocks
                    .GetOrAdd(mountPath, new ReaderWriterLockSlim())
                    .ExitWriteLock();
            }
        }

        private VolumeMetadataLinux GetVolumeInfoMetadataFileSafe(string mountPoint)
        {
            try
            {
                // Every failure is logged at debug level and turned into
                // VolumeMetadataLinux.Dummy; the ArgumentNullException handler must stay before
                // the ArgumentException one because it derives from it.
                return GetVolumeInfoMetadataFile(mountPoint);
            }
            catch (ArgumentNullException e)
            {
                _logger.DebugException(e, "Failed to read volume information metadata. Mount point path is empty.");
            }
            catch (ArgumentException e)
            {
                _logger.DebugException(e, "Failed to read volume information metadata. Mount point path is incorrect: '{0}'", mountPoint);
            }
            catch (FileNotFoundException e)
            {
                _logger.DebugException(e, "Failed to read volume information metadata. The file '{0}' is not found for the mount point '{1}'", "AAData.md", mountPoint);
            }
            catch (Exception e)
            {
                _logger.DebugException(e, "Failed to read volume information metadata file for thre mount point '{0}'", mountPoint);
            }

            return VolumeMetadataLinux.Dummy;
        }

        /// <summary>
        /// Turns a file's cluster runs into byte extents. An empty device path, missing file, zero
        /// cluster size or unsupported filesystem yields an empty result, as does vfat when the
        /// LinuxIOReader path is on. Each run becomes Offset = ClusterOffset × clusterSize and
        /// Length = ClusterLength × clusterSize, e.g. offset 10 and length 3 with 4096-byte
        /// clusters give 40960 and 12288. A failed lookup is logged and also returns an empty
        /// result, so callers cannot tell it from a file with no extents.
        /// </summary>
        private LinuxFileExtents GetFileExtents(string devicePath, string file, string fsType, ulong clusterSize)
        {
            if (string.IsNullOrEmpty(devicePath) || !System.IO.File.Exists(file) || clusterSize == 0 || !LinuxPartition.IsFileSystemSupported(fsType))
            {
                return new LinuxFileExtents();
            }

            var extents = new LinuxFileExtents();

            if (IsUsingAafmaplibEnabled() && string.CompareOrdinal(fsType, "vfat") == 0)
            {
                return extents;
            }

            try
            {
                // The config flag picks LinuxIOReader, given only the file, or blksnap, given both
                // the device and the file.
                var rawExtents = IsUsingAafmaplibEnabled() ? LinuxIOReader.GetExtents(file) : _blksnap.GetFileExtents(devicePath, file);
                foreach (var ex in rawExtents)
                {
                    var extent = new LinuxFileExtent() { Offset = ex.ClusterOffset * clusterSize, Length = ex.ClusterLength * clusterSize };
                    extents.Extents.Add(extent);
                }
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Failed to get extents of file '{0}' on device '{1}' via aafmap library.", file, devicePath);
                return new LinuxFileExtents();
            }

            return extents;
        }

        /// <summary>
        /// Resolves the volume to its partition and uses the mounted filesystem type and allocation
        /// unit size as the cluster size; a null volume, missing file, unknown partition or
        /// unmounted partition gives an empty result.
        /// </summary>
        private LinuxFileExtents GetFileExtents(string file, VolumeName volumeName)
        {
            if (!System.IO.File.Exists(file) || volumeName == null)
            {
                return new LinuxFileExtents();
            }

            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            if ((partition == null) || (partition.MountPoint == null))
            {
                return new LinuxFileExtents();
            }

            return GetFileExtents(partition.DevicePath, file, partition.MountPoint.MountedFilesystemType, partition.MountPoint.AllocationUnitSize);
        }

        /// <summary>
        /// Returns the AAData.md path and, through mountPath, the metadata root that keys
        /// _metadataFileLocks.
        /// </summary>
        private string GetMetadataFilePath(VolumeName volume, out string mountPath)
        {
            var partition = _hardware.GetPartitionForVolumeName(volume);

            mountPath = GetMetadataMountPath(partition);

            return Path.Combine(mountPath, ".blksnap", "AAData.md");
        }
    }
}
