/*
 * Keeps an in-memory picture of the machine's Linux storage (disks, their partitions, mount points
 * and several device-path dictionaries) and answers lookups against it. RefreshDevices gathers
 * everything from the system and the hardware factory outside the lock, then swaps it in under one
 * lock, so readers see either the old or the new state. The disk list drives the rest: setting
 * disks flattens and renumbers their partitions, rebuilds mount points, then re-applies
 * block-snapshot state from the attached devices. Collection getters hand out copies of the lists,
 * but the list items and the dictionaries are shared references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Logging;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// Contains Linux storage configuration.
    /// </summary>
    public class LinuxHardware
    {
        #region Constructors

        /// <summary>
        /// Construction does a full scan, so the factory and snapshot driver must be stored before
        /// RefreshDevices runs, because it uses both.
        /// </summary>
        public LinuxHardware(LinuxHardwareFactory hardwareFactory, IBlockSnap blockSnap)
        {
            _hardwareFactory = hardwareFactory;
            _blksnap = blockSnap;
            RefreshDevices();
        }

        #endregion Constructors

        #region Fields

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Never reassigned, only cleared and refilled under _lock, so the reference stays stable.
        /// </summary>
        private List<LinuxDisk> _disks = new List<LinuxDisk>();
        private LinuxHardwareFactory _hardwareFactory;
        private readonly IBlockSnap _blksnap;

        /// <summary>
        /// Kept sorted, and each item's VolumeNumber equals its index in this list.
        /// </summary>
        private List<LinuxPartition> _partitions = new List<LinuxPartition>();
        /// <summary>
        /// Derived from _partitions whenever partitions are set; not filled independently.
        /// </summary>
        private List<LinuxMountPoint> _mountPoints = new List<LinuxMountPoint>();

        /// <summary>
        ///     All devices returned from /dev/disk/by-uuid directory
        /// </summary>
        private Dictionary<string, string> _allDevices = new Dictionary<string, string>();

        /// <summary>Swap devices found</summary>
        private Dictionary<string, string> _swapDevices = new Dictionary<string, string>();

        /// <summary>LVM devices found</summary>
        private Dictionary<string, string> _lvmDevices = new Dictionary<string, string>();

        /// <summary>RAID devices found</summary>
        private Dictionary<string, string> _raidDevices = new Dictionary<string, string>();

        /// <summary>BIOS RAID devices found</summary>
        private Dictionary<string, string> _biosRaidDevices = new Dictionary<string, string>();

        /// <summary>
        /// Filled from LinuxPartition.CryptTabPartitions during a refresh.
        /// </summary>
        private Dictionary<string, string> _cryptTabDevices = new Dictionary<string, string>();

        /// <summary>
        /// Guards the lists above and the dictionary references; every method named Unsafe...
        /// expects the caller to already hold it.
        /// </summary>
        private readonly object _lock = new object();

        #endregion Fields

        #region Properties

        #region Disks
        public virtual List<LinuxDisk> Disks
        {
            get
            {
                lock (_lock)
                {
                    // Copying under the lock lets callers enumerate while a refresh replaces the
                    // contents.
                    return _disks.ToList(); // Returns new non-reference list, however the list items are references
                }
            }
            // Passes no attached devices or mount points, so snapshot state is not re-applied on
            // this path.
            private set
            {
                lock (_lock)
                {
                    UnsafeSetDisks(value);
                }
            }
        }

        /// <summary>
        /// Caller must hold _lock. Partitions are rebuilt from every disk's Partitions, so
        /// partitions always follow the disk list.
        /// </summary>
        private void UnsafeSetDisks(List<LinuxDisk> disks, List<BlockSnapDevice> attachedDevices = null, List<LinuxMountPoint> mountPoints = null)
        {
            _disks.Clear();
            _disks.AddRange(disks);
            UnsafeSetPartitions(disks.SelectMany(d => d.Partitions).ToList(), attachedDevices, mountPoints);
        }
        #endregion

        #region Partitions
        public virtual List<LinuxPartition> Partitions
        {
            get
            {
                lock (_lock)
                {
                    return _partitions.ToList(); // Returns new non-reference list, however the list items are references
                }
            }
            private set
            {
                lock (_lock)
                {
                    UnsafeSetPartitions(value);
                }
            }
        }

        private void UnsafeSetPartitions(List<LinuxPartition> partitions, List<BlockSnapDevice> attachedDevices = null, List<LinuxMountPoint> mountPoints = null)
        {
            _partitions.Clear();
            _partitions.AddRange(partitions);
            // Volume numbers are positions after sorting: with three partitions they become 0, 1
            // and 2, and a refresh that adds or removes a partition can shift later numbers.
            _partitions.Sort();
            for (int i = 0; i < _partitions.Count;i++)
            {
                _partitions[i].VolumeNumber = (uint) i;
            }
            _mountPoints.Clear();
            _mountPoints.AddRange(
                _partitions
                .Where(l => l.MountPoint != null)
                .Select(p => p.MountPoint));

            // When the caller had no attached devices, they are fetched here; a failure is logged
            // and leaves the list null.
            if (attachedDevices == null)
            {
                try
                {
                    attachedDevices = _blksnap.GetAttachedDevices();
                }
                catch (Exception ex)
                {
                    _logger.WarnException(ex, "Failed to get attached devices.");
                }
            }

            // Snapshots are re-applied only when both lists are present; with null mount points
            // nothing is re-applied even if devices were fetched.
            if (attachedDevices != null && mountPoints != null)
            {
                foreach (BlockSnapDevice bsd in attachedDevices)
                {
                    UnsafeSetPartitionSnapshot(bsd, mountPoints);
                }
            }
        }
        #endregion

        #region MountPoints
        public virtual List<LinuxMountPoint> MountPoints
        {
            get
            {
                lock(_lock)
                {
                    return _mountPoints.ToList();
                }
            }
        }
        #endregion

        /// <summary>
        ///     All devices returned from /dev/disk/by-uuid directory
        /// </summary>
        public virtual Dictionary<String, String> AllDevices
        {
            // Returns the dictionary itself, not a copy; the lock only protects reading the field,
            // and a refresh replaces the reference rather than editing the old dictionary.
            get
            {
                lock (_lock) { return _allDevices; }
            }
            private set
            {
                lock (_lock) { _allDevices = value; }
            }
        }

        /// <summary>LVM devices found</summary>
        public virtual Dictionary<String, String> LvmDevices
        {
            get
            {
                lock (_lock) { return _lvmDevices; }
            }
            private set
            {
                lock (_lock) { _lvmDevices = value; }
            }
        }

        /// <summary>RAID devices found</summary>
        public virtual Dictionary<String, String> RaidDevices
        {
            get
            {
                lock (_lock) { return _raidDevices; }
            }
            private set
            {
                lock (_lock) { _raidDevices = value; }
            }
        }

        /// <summary>BIOS RAID devices found</summary>
        public virtual Dictionary<String, String> BiosRaidDevices
        {
            get
            {
                lock (_lock) { return _biosRaidDevices; }
            }
            private set
            {
                lock (_lock) { _biosRaidDevices = value; }
            }
        }

        public virtual Dictionary<String, String> CryptTabDevices
        {
            get
            {
                lock (_lock) { return _cryptTabDevices; }
            }
            private set
            {
                lock (_lock) { _cryptTabDevices = value; }
            }
        }

        /// <summary>Swap devices found</summary>
        public virtual Dictionary<String, String> SwapDevices
        {
            get
            {
                lock (_lock) { return _swapDevices; }
            }
            private set
            {
                lock (_lock) { _swapDevices = value; }
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Resolves the file's major:minor through stat: a regular file or directory yields the
        /// device it lives on, a block device its own number. A missing path gives major 0 and a
        /// null result. Partitions are checked before whole disks, and SingleOrDefault throws if
        /// two entries share the id.
        /// </summary>
        public virtual LinuxBlockDevice GetDeviceForFile(String file)
        {
            if (String.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            LinuxDeviceId ldi = LinuxDeviceId.FromPath(file);

            if (!ldi.IsValid)
            {
                return null;
            }

            LinuxBlockDevice ret = Partitions.SingleOrDefault(p => p.DeviceId == ldi);
            if (ret == null)
            {
                ret = Disks.SingleOrDefault(d => d.DeviceId == ldi);
            }

            return ret;
        }

        /// <summary>
        /// Reads the number after "PhysicalDrive": for @"\\.\PhysicalDrive2" the text is found at
        /// index 4, 4 + 13 = 17, and the substring "2" selects drive 2. Without that text the index
        /// stays -1 and null is returned, as it is for a non-numeric tail.
        /// </summary>
        public virtual LinuxDisk GetDiskByName(string diskName)
        {
            int index = diskName.IndexOf("PhysicalDrive", StringComparison.Ordinal);
            if (index >= 0)
            {
                index += "PhysicalDrive".Length;
            }
            int number = 0;
            LinuxDisk disk = null;
            if (index > 0 && Int32.TryParse(diskName.Substring(index), out number))
            {
                disk = GetDiskByNumber(number);
            }
            return disk;
        }

        public virtual LinuxDisk GetDiskByNumber(int number)
        {
            return Disks.SingleOrDefault(d => d.DriveNumber == number);
        }

        public virtual LinuxPartition GetPartitionForDevice(string devicePath)
        {
            if (string.IsNullOrEmpty(devicePath))
            {
                throw new ArgumentNullException("devicePath");
            }

            // Exact, case-sensitive match on the device path; the first match wins.
            return Partitions.FirstOrDefault(p => p.DevicePath == devicePath);
        }

        public LinuxPartition GetPartitionForVolumeNumber(int number)
        {
            // VolumeNumber is unsigned, so a negative number never matches.
            return Partitions.SingleOrDefault(p => p.VolumeNumber == number);
        }

        public virtual LinuxPartition GetPartitionForMountPath(string mountPath)
        {
            if(string.IsNullOrEmpty(mountPath))
            {
                throw new ArgumentNullException("mountPath");
            }

            return Partitions.FirstOrDefault(partition => partition.GetMountPath() == mountPath);
        }

        public LinuxPartition GetPartitionForVolumeName(VolumeName volumeName)
        {
            if(volumeName == null)
            {
                throw new ArgumentNullException("volumeName");
            }

            return GetPartitionForVolumeName(volumeName.GuidName);
        }

        /// <summary>
        /// A trailing backslash is appended so "name" and "name\" both match. Snapshot volumes are
        /// searched only when no partition matches directly. Unlike the other lookups, a miss
        /// throws InvalidOperationException.
        /// </summary>
        public LinuxPartition GetPartitionForVolumeName(string volumeName)
        {
            if(!volumeName.EndsWith(@"\", StringComparison.Ordinal))
            {
                volumeName += @"\";
            }

            // Taken once so both searches run over the same copy.
            var partitions = Partitions;

            LinuxPartition partition = partitions.FirstOrDefault(partit => partit.GuidName == volumeName);
            if (partition == null)
            {
                _logger.Trace("Linux partition object has not been found for volume '{0}'. Will try to find it in snapshot volume list", volumeName);
                foreach (LinuxPartition subPartition in partitions)
                {
                    if (subPartition.SnapshotVolume != null && subPartition.SnapshotVolume.GuidName == volumeName)
                    {
                        partition = subPartition.SnapshotVolume;
                        break;
                    }
                }
            }

            if (partition == null)
            {
                _logger.Error("Failed to find linux partition object for volume '{0}'", volumeName);
                throw new InvalidOperationException(String.Format("Failed to find linux partition object for volume '{0}'", volumeName));
            }

            return partition;
        }

        /// <summary>
        /// Looks up the stored value for the path, held in _allDevices as set by RefreshDevices. An
        /// unknown path or an unparsable value gives Guid.Empty.
        /// </summary>
        public Guid GetDeviceUuid(string devicePath)
        {
            string unParsedUuid = "";
            lock (_lock)
            {
                if (!_allDevices.TryGetValue(devicePath, out unParsedUuid))
                {
                    return Guid.Empty;
                }
            }
            // The value is expected as UUID="...": the six-character prefix and trailing quotes
            // are dropped, so UUID="1b4e28ba-2fa1-11d2-883f-0016d3cca427" becomes a plain GUID
            // string.
            unParsedUuid = unParsedUuid.Remove(0, "UUID=\"".Length);
            unParsedUuid = unParsedUuid.TrimEnd('"');
            Guid parsedUuid = Guid.Empty;
            if(!Guid.TryParse(unParsedUuid, out parsedUuid))
            {
                return Guid.Empty;
            }
            return parsedUuid;
        }

        public static bool IsDeviceSame(String devicePath1, String devicePath2)
        {
            // Ordinal and case-insensitive; two null paths compare equal.
            return (String.Compare(devicePath1, devicePath2, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// A partition maps to its disk's path; any other path, including one that is not known at
        /// all, comes back unchanged.
        /// </summary>
        public string GetParentDevicePath(String devicePath)
        {
            LinuxPartition part = GetPartitionForDevice(devicePath);
            if(part == null)
            {
                return devicePath;
            }

            return part.Disk.DevicePath;
        }

        public bool IsDeviceParent(String devicePath)
        {
            // True whenever no partition has this path, so unknown devices count as parents.
            return IsDeviceSame(devicePath, GetParentDevicePath(devicePath));
        }

        public LinuxPartition GetSnapshotForVolume(VolumeName volumeName)
        {
            // Throws when the volume is not found; returns null when the partition has no
            // snapshot.
            return GetPartitionForVolumeName(volumeName).SnapshotVolume;
        }

        public string GetNearestFileOrDirectory(string path)
        {
            return GetNearestPathMatch(path, x => File.Exists(x) || Directory.Exists(x));
        }

        public string GetNearestMountPath(string path)
        {
            // MountPoints builds a fresh copy for every candidate path tested.
            return GetNearestPathMatch(path, x => MountPoints.Any(mp => mp.MountPath == x));
        }

        /// <summary>
        /// Walks from the full path toward the root, dropping one trailing piece each time:
        /// "/a/b/c" tests "/a/b/c", "/a/b", then "/a", and returns the separator if none match. A
        /// null or relative path gives null; the root itself skips the loop and returns the
        /// separator.
        /// </summary>
        private static string GetNearestPathMatch(string path, Func<string, bool> predicate)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            if(path == null || !path.StartsWith(separator, StringComparison.Ordinal))
            {
                return null;
            }

            var pieces = path.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            for(int i = 0; i < pieces.Length; ++i)
            { 
                string checkPiecePath = separator;
                for(int j = 0; j < pieces.Length - i; ++j)
                {
                    checkPiecePath = Path.Combine(checkPiecePath, pieces[j]);
                }
                
                if(predicate(checkPiecePath))
                {
                    return checkPiecePath;
                }
            }

            return separator;
        }

        public virtual LinuxPartition GetVolumeByNumber(int number)
        {
            // Same lookup as GetPartitionForVolumeNumber.
            return Partitions.SingleOrDefault(p => p.VolumeNumber == number);
        }

        public virtual void RefreshDevices()
        {
            _logger.Trace("Refresh all devices.");
            // All scanning below runs without the lock, so readers are not blocked during slow
            // system queries.
            var allDevices = LinuxPartition.GetAllDevices();

            _logger.Trace("Refresh all partitions.");
            var allPartitions = LinuxPartition.GetAllPartitions(allDevices);

            _logger.Trace("Refresh swap partitions.");
            var swapPartitions = LinuxPartition.GetSwapPartitions(allDevices);

            _logger.Trace("Refresh lvm partitions.");
            var lvmPartitions = LinuxPartition.GetLvmPartitions(allDevices);

            _logger.Trace("Refresh raid partitions.");
            var raidPartitions = LinuxPartition.GetRaidPartitions(allDevices);

            _logger.Trace("Refresh bios raid partitions.");
            var biosRaidPartitions = LinuxPartition.GetBiosRaidPartitions(allDevices);

            _logger.Trace("Refresh crypttab partitions.");
            var cryptTabPartitions = LinuxPartition.CryptTabPartitions;

            _logger.Trace("Get mount points.");
            var mountPoints = LinuxMountPoint.GetMountPoints();

            _logger.Trace("Get mdadm details.");
            string raidDetail = string.Empty;
            // The RAID scan output is handed to the hardware factory as text; it stays empty if
            // the command yields nothing.
            LinuxUtilities.ExecuteRaidCommand("--detail --scan", ref raidDetail, false);

            _logger.Trace("Get disks.");
            List<LinuxDisk> disks = _hardwareFactory.GetDisks(
                mountPoints,
                allPartitions,
                swapPartitions,
                lvmPartitions,
                raidPartitions,
                biosRaidPartitions,
                cryptTabPartitions, raidDetail);

            _logger.Trace("Get attached devices.");
            List<BlockSnapDevice> attachedDevices = null;
            // Fetched before taking the lock; if this fails, UnsafeSetPartitions tries again while
            // holding the lock.
            try
            {
                attachedDevices = _blksnap.GetAttachedDevices();
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Failed to get attached devices.");
            }

            _logger.Trace("Update local metadata.");
            // The property setters lock _lock again, which is allowed because C# lock is
            // re-entrant for the same thread.
            lock (_lock)
            {
                AllDevices = allPartitions;
                SwapDevices = swapPartitions;
                LvmDevices = lvmPartitions;
                RaidDevices = raidPartitions;
                BiosRaidDevices = biosRaidPartitions;
                _cryptTabDevices = cryptTabPartitions;
                // Passing the fresh mount points makes the new partition objects pick up the
                // snapshots attached to their devices.
                UnsafeSetDisks(disks, attachedDevices, mountPoints);
            }
            _logger.Trace("Refresh devices finished.");
        }
        #endregion Methods

        /// <summary>
        /// Locked entry point; returns whatever the partition's SetSnapshot returns, or null when
        /// no partition matches.
        /// </summary>
        public LinuxPartition SetPartitionSnapshot(BlockSnapDevice bsd, List<LinuxMountPoint> mountPoints = null, String sysPath = "")
        {
            lock(_lock)
            {
                return UnsafeSetPartitionSnapshot(bsd, mountPoints, sysPath);
            }
        }
        private LinuxPartition UnsafeSetPartitionSnapshot(BlockSnapDevice bsd, List<LinuxMountPoint> mountPoints = null, String sysPath = "")
        {
            // The partition is matched by ordinal, case-sensitive comparison of its device path
            // with the snapshot's volume device.
            LinuxPartition partition = _partitions.FirstOrDefault(p => String.CompareOrdinal(p.DevicePath, bsd.VolumeDevice) == 0);
            if (partition == null)
            {
                return null;
            }

            return partition.SetSnapshot(bsd, mountPoints, sysPath);
        }

        /// <summary>
        /// Does nothing when no partition has the given path.
        /// </summary>
        public void RemovePartitionSnapshot(String devicePath)
        {
            lock(_lock)
            {
                LinuxPartition partition = _partitions.FirstOrDefault(p => String.CompareOrdinal(p.DevicePath, devicePath) == 0);
                if (partition != null)
                {
                    partition.RemoveSnapshot();
                }
            }
        }
    }
}
