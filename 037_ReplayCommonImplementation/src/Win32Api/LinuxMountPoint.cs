using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Implementation.Utilities;
using Replay.Logging;
using Mono.Unix.Native;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// Provides information about a Linux file system mount point and its current attributes.
    /// </summary>
    [GeneratedCode("Manually", "N/A")]
    public class LinuxMountPoint
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private static readonly object _mtabSyncroot = new object();

        private const string MountOptionsDefault = "defaults";
        private const string MountOptionsReadOnly = "ro";
        private const string MountOptionsReadWrite = "rw";
        private const string MountOptionsSuid = "suid";
        private const string MountOptionsNoSuid = "nosuid";
        private const string MountOptionsNoAuto = "noauto";

        public const uint DefaultAllocationUnitSize = 4096;

        private LinuxPartition _partition;

        protected LinuxMountPoint()
        {
        }

        /// <summary>
        /// Gets the capacity of the file system supported by the mount point. This value is expressed in
        /// bytes.
        /// </summary>
        /// <value>
        /// The capacity.
        /// </value>
        public ulong Capacity { get; protected set; }

        /// <summary>
        /// Gets the size in bytes of a single allocation unit in the file system that is mounted
        /// </summary>
        /// <value>
        /// The size of the allocation unit.
        /// </value>
        public ulong AllocationUnitSize { get; protected set; }

        private ulong TotalDataAllocationUnits { get; set; }

        /// <summary>
        /// Gets the count of allocation units in the file system that are currently available for use.
        /// </summary>
        /// <value>
        /// The available allocation units.
        /// </value>
        public ulong AvailableAllocationUnits { get; protected set; }

        /// <summary>
        /// Gets the device id of the mounted file system device.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        public LinuxDeviceId DeviceId { get; protected set; }

        /// <summary>
        /// Gets the absolute path of the block device containing the file system to be mounted, or the
        /// "/dev/" path of a device mapper device such as a file system on a logical volume or partition
        /// of a physical volume or partition.
        /// </summary>
        /// <value>
        /// The device path.
        /// </value>
        public string DevicePath { get; protected set; }

        /// <summary>
        /// Gets the type of the drive as determined by the operating system based on its reported
        /// attributes.
        /// </summary>
        /// <value>
        /// The type of the drive.
        /// </value>
        public DriveType DriveType
        {
            get { return DriveInfo?.DriveType ?? DriveType.Unknown; }
            protected set { }
        }

        /// <summary>
        /// Gets the amount of free space in bytes of the file system supported by the mount point.
        /// </summary>
        /// <value>
        /// The free space.
        /// </value>
        public ulong FreeSpace { get; protected set; }

        /// <summary>
        /// Gets the file system type that is currently mounted on the mount point.
        /// </summary>
        /// <value>
        /// The type of the mounted filesystem.
        /// </value>
        public string MountedFilesystemType { get; protected set; }

        /// <summary>
        /// Gets the mount path of the file system within its file system hierarchy.
        /// </summary>
        /// <value>
        /// The mount path.
        /// </value>
        public string MountPath { get; protected set; }

        /// <summary>
        /// Gets or sets the mount options of the file system. This field is only updated when the mount
        /// point is retrieved by the <see cref="GetMountPoints" /> method.
        /// </summary>
        /// <value>
        /// The mount options.
        /// </value>
        public List<string> MountOptions { get; protected set; }

        /// <summary>
        /// Gets or sets the partition on which the mounted file system is contained.
        /// </summary>
        /// <value>
        /// The partition.
        /// </value>
        /// <exception cref="InvalidOperationException">
        /// Thrown when setting a Partition property where the partition reference is null or its
        /// <see cref="LinuxBlockDevice.DeviceId" /> property value does not match the <c>DeviceId</c>
        /// value that has been initialized by the <see cref="GetMountPoints" />
        /// method.
        /// </exception>
        public LinuxPartition Partition
        {
            get => _partition;
            set
            {
                if (value != null && value.DeviceId == DeviceId)
                {
                    _partition = value;
                }
                else
                {
                    throw new InvalidOperationException("Attempted to set a partition property whose device id did not match");
                }
            }
        }

        private DriveInfo DriveInfo { get; set; }

        public IBitmap GetAllocatedBlocks()
        {
            var result = new SparseBitmap(GetTotalAllocationBlocks());
            result.SetRange(0, result.Count, true);
            return result;
        }

        /// <summary>
        /// Gets the total number of allocation blocks in the file system that reside within its mount
        /// point.
        /// </summary>
        /// <returns>Total number of blocks</returns>
        public ulong GetTotalAllocationBlocks()
        {
            return (ulong) (Partition == null ? 0 : Math.Ceiling(Partition.NumberOfBytes / (double) 8192));
        }

        public IBitmap GetAllocatedClusters()
        {
            var result = new SparseBitmap(GetTotalAllocationUnits());
            result.SetRange(0, result.Count, true);
            return result;
        }

        public ulong GetTotalAllocationUnits()
        {
            return (ulong)(Partition == null ? 0D : Math.Ceiling(Partition.NumberOfBytes / (double)AllocationUnitSize));
        }

        public IBitmap GetAllocatedSectors()
        {
            var result = new SparseBitmap(GetTotalAllocationSectors());
            result.SetRange(0, result.Count, true);
            return result;
        }

        public ulong GetTotalAllocationSectors()
        {
            if (Partition != null) return GetTotalAllocationUnits() * (AllocationUnitSize / Partition.SectorSize);

            return 0;
        }

        public void RefreshFileSystemStats()
        {
            Statvfs stats;
            int sysresult = Syscall.statvfs(MountPath, out stats);
            if (sysresult == 0)
            {
                AllocationUnitSize = stats.f_frsize;
                TotalDataAllocationUnits = stats.f_blocks;
                AvailableAllocationUnits = stats.f_bfree;
                Capacity = TotalDataAllocationUnits * AllocationUnitSize;
            }
            else
            {
                AllocationUnitSize = DefaultAllocationUnitSize;
                _logger.Trace("Error gathering file system information for {0}", MountPath);
            }

            if (DriveInfo != null)
            {
                FreeSpace = (ulong) DriveInfo.TotalFreeSpace;

                _logger.Trace("Found DriveInfo for {0} - " + Environment.NewLine
                             + "TotalSize: {1}, AvailableFreeSpace: {2}, TotalFreeSpace: {3}" + Environment.NewLine
                             + "AllocationUnitSize: {4}, TotalAllocationUnits: {5}, FreeAllocationUnits: {6}",
                              DevicePath,
                              DriveInfo.TotalSize, DriveInfo.AvailableFreeSpace, DriveInfo.TotalFreeSpace,
                              AllocationUnitSize, TotalDataAllocationUnits, AvailableAllocationUnits);
            }
            else
            {
                if (sysresult == 0)
                {
                    FreeSpace = AvailableAllocationUnits * AllocationUnitSize;
                }
                _logger.Debug("DriveInfo object for {0} is null", DevicePath);
            }
        }

        public static List<LinuxMountPoint> GetMountPoints()
        {
            var result = new List<LinuxMountPoint>();

            var driveInfos = DriveInfo.GetDrives();

            lock (_mtabSyncroot)
            {
                var stream = IntPtr.Zero;
                try
                {
                    IntPtr currentStructPtr = IntPtr.Zero;
                    //Opens the mount table and returns a stream pointer
                    stream = setmntent("/etc/mtab", "r");
                    //If file does not exist, Attempts to open mntent file
                    if (stream == IntPtr.Zero)
                        stream = setmntent("/etc/mnttab", "r");
                    while ((currentStructPtr = getmntent(stream)) != IntPtr.Zero)
                    {
                        var mountEntry = (_Mtab) Marshal.PtrToStructure(currentStructPtr, typeof(_Mtab));

                        var device = Marshal.PtrToStringAnsi(mountEntry.mnt_fsname);
                        var mountPath = Marshal.PtrToStringAnsi(mountEntry.mnt_dirname);
                        var mountFsType = Marshal.PtrToStringAnsi(mountEntry.mnt_mntType);
                        var mountOptions = Marshal.PtrToStringAnsi(mountEntry.mnt_opts);

                        var isDeviceIdSet = string.CompareOrdinal(device, mountPath) == 0;

                        var ldi = LinuxDeviceId.Empty;

                        if (device.StartsWith("/dev/disk/by-uuid") || isDeviceIdSet)
                        {
                            try // Attempt to obtain the device name from the mountinfo file
                            {
                                var mountLine = File.ReadLines("/proc/1/mountinfo").Single(l => l.Contains(device));

                                var mountInfoLineItems = mountLine.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);

                                ldi = new LinuxDeviceId(mountInfoLineItems[2]);

                                if (isDeviceIdSet)
                                    mountPath = mountInfoLineItems[4];
                                else
                                    device = "/dev/" + File.ReadLines("/proc/partitions")
                                        .Select(l => Regex.Split(l.Trim(), "\\s+"))
                                        .Skip(2) // Skip 'major' 'minor' and 'blocks' line
                                        .Single(l => int.Parse(l[0]) == ldi.Major && int.Parse(l[1]) == ldi.Minor)[3];
                            }
                            catch
                            {
                                if (!ldi.IsValid)
                                    ldi = LinuxDeviceId.FromPath(mountPath);
                            }
                        }
                        else
                            ldi = LinuxDeviceId.FromPath(device);

                        if (ldi.IsValid)
                        {
                            var mountPoint = new LinuxMountPoint
                            {
                                DeviceId = ldi,
                                DevicePath = device,
                                MountPath = mountPath,
                                MountedFilesystemType = mountFsType,
                                MountOptions = new List<string>(mountOptions.Split(','))
                            };

                            _logger.Trace("File system entry - '{0}' Mount dir: '{1}' File system type: '{2}' Options: {3}",
                                          device, mountPath, mountFsType, mountOptions);

                            foreach (var di in driveInfos)
                            {
                                if ((di.RootDirectory != null) && (di.RootDirectory.FullName == mountPoint.MountPath))
                                {
                                    mountPoint.DriveInfo = di;
                                    break;
                                }
                            }

                            if (Directory.Exists(mountPoint.MountPath)) mountPoint.RefreshFileSystemStats();

                            result.Add(mountPoint);
                        }
                    }
                }
                finally
                {
                    if (stream != IntPtr.Zero)
                        endmntent(stream);
                }
            }

            return result;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append("[LinuxMountPoint:");
            sb.AppendFormat(", Capacity='{0}'", Capacity);
            sb.AppendFormat(", AllocationUnitSize='{0}'", AllocationUnitSize);
            sb.AppendFormat(", AvailableAllocationUnits='{0}'", AvailableAllocationUnits);
            sb.AppendFormat(", DeviceId='{0}'", DeviceId);
            sb.AppendFormat(", DevicePath='{0}'", DevicePath);
            sb.AppendFormat(", DriveType='{0}'", DriveType);
            sb.AppendFormat(", FreeSpace='{0}'", FreeSpace);
            sb.AppendFormat(", MountedFilesystemType='{0}'", MountedFilesystemType);
            sb.AppendFormat(", MountPath='{0}'", MountPath);
            sb.AppendFormat(", MountOptions='{0}'", MountOptions);
            sb.AppendFormat(", Partition='{0}]", Partition);

            return sb.ToString();
        }

        #region libc functions

        // The returned stream must be passed to endmntent to free the stream.
        [DllImport("libc", EntryPoint = "setmntent")]
        private static extern IntPtr setmntent(
            [MarshalAs(UnmanagedType.LPStr)] string fileName,
            [MarshalAs(UnmanagedType.LPStr)] string mode);

        // Consecutive calls will get the next structure in the file until it reaches the end.
        // The return structure is static, so it is overwritten with each call.
        // Upon reaching the end of the file, null is returned.
        [DllImport("libc", EntryPoint = "getmntent")]
        private static extern IntPtr getmntent(IntPtr stream);

        // The streamp argument must point to a valid stream that was obtained from a
        // previous call to setmntent.
        // The return value is always 1
        [DllImport("libc", EntryPoint = "endmntent")]
        private static extern int endmntent(IntPtr stream);

        [GeneratedCode("Manually", "N/A")]
        private struct _Mtab
        {
            public IntPtr mnt_fsname;
            public IntPtr mnt_dirname;
            public IntPtr mnt_mntType;
            public IntPtr mnt_opts;
            public int mnt_freq;
            public int mnt_passno;
        }

        #endregion
    }
}
