using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Mono.Unix;
using Mono.Unix.Native;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Implementation.Utilities.ProcessRunner;
using Replay.Common.Implementation.Utilities.StatusWriter;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Provides utilities that uses os commands
    /// </summary>
    public static class LinuxUtilities
    {
        /// <summary>
        /// thread safe logger
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The process runner factory
        /// </summary>
        private static readonly IProcessRunnerFactory _processRunnerFactory = new ProcessRunnerFactory();

        /// <summary>
        /// The status writer factory
        /// </summary>
        private static readonly IStatusWriterFactory _statusWriterFactory = new StatusWriterFactory();

        private const string SwapOff = "swapoff";

        private const string SwapOn = "swapon";

        private const string LvmManage = "lvm";

        private const string RaidManage = "mdadm";

        private const string UdevManage = "udevadm";

        private const string Partprobe = "partprobe";

        private const string Partx = "partx";

        /// <summary>
        /// lvm is not thread safe.
        /// protect it with lock for all lvm operations.
        /// this includes LvmImageManager and Volume disk manager operations
        /// that use lvm commands (eg. pvscan)
        /// </summary>
        private static object _executeLvmCommandLock = new object();

        /// <summary>
        /// mdadm is not thread safe
        /// </summary>
        private static object _executeRaidCommandLock = new object();

        /// <summary>
        /// readlink could be totally stuck from 'D' state.
        /// Protect it at host process level.
        /// </summary>
        private static object _readLinkTargetLock = new object();

        /// <summary>
        /// Standard bitmap block size in linux kernel - 512 bytes
        /// </summary>
        public static readonly uint DefaultBlockSize = 512;

        /// <summary>
        /// One second timeout
        /// </summary>
        public static readonly int OneSecondTimeout = 1000;

        /// <summary>
        /// Two second timeout
        /// </summary>
        public static readonly int TwoSecondsTimeout = 2 * OneSecondTimeout;

        /// <summary>
        /// Three second timeout
        /// </summary>
        public static readonly int ThreeSecondsTimeout = 3 * OneSecondTimeout;

        /// <summary>
        /// Four second timeout
        /// </summary>
        public static readonly int FourSecondsTimeout = 4 * OneSecondTimeout;

        /// <summary>
        /// Five second timeout
        /// </summary>
        public static readonly int FiveSecondsTimeout = 5 * OneSecondTimeout;

        /// <summary>
        /// Ten second timeout
        /// </summary>
        public static readonly int TenSecondsTimeout = 10 * OneSecondTimeout;

        /// <summary>
        /// Infinite timeout
        /// </summary>
        public static readonly int InfiniteTimeout = -1;

        /// <summary>
        /// Zero Separator that mono AggregateMessages splits log file names
        /// </summary>
        public static readonly char[] ZeroSeparator = new char[] { '\0' };

        /// <summary>
        /// Space, tab Separator for string splitting
        /// </summary>
        public static readonly char[] SpaceTabSeparator = new char[] { ' ', '\t' };

        /// <summary>
        /// Space, tab and comma Separator for string splitting
        /// </summary>
        public static readonly char[] SpaceTabCommaSeparator = new char[] { ' ', '\t', ',' };

        /// <summary>
        /// Space, tab, new line Separator for string splitting
        /// </summary>
        public static readonly char[] SpaceTabNewlineSeparator = new char[] { ' ', '\t', '\n' };

        /// <summary>
        /// Defines if we should write the child process combined so and stderr async to the corresponding logger's Trace to avoid a deadlock
        /// </summary>
        public static readonly bool AsyncReadChildProcessOutputEnabled = LinuxUtilities.IsAsyncReadChildProcessOutputEnabled();

        /// <summary>
        /// Gets a flag that indicates whether process child output is enabled.
        /// </summary>
        /// <returns>A flag that indicates whether process child output is enabled.</returns>
        public static bool IsAsyncReadChildProcessOutputEnabled()
        {
            string asyncReadChildProcessOutput = ConfigurationManager.AppSettings["enableAsyncReadChildProcessOutput"];
            bool flag = false;
            // A missing or non-boolean setting leaves flag false, so asynchronous reading stays
            // off.
            if (!bool.TryParse(asyncReadChildProcessOutput, out flag))
                LinuxUtilities._logger.Error("Failed to parse 'enableAsyncReadChildProcessOutput' config parameter.");
            return flag;
        }

        /// <summary>
        /// sets path group and permissions
        /// </summary>
        /// <param name="path">path/file name</param>
        /// <param name="owner">file (and group) owner name</param>
        public static void SetDiskGroupAndPermissions(string path, string owner)
        {
            // Owner cannot be applied to an existing EFI partition.
            if (path.Contains("/boot/efi"))
                return;

            var fileEntry = UnixFileSystemInfo.GetFileSystemEntry(path);

            try
            {
                // The existing owning user is kept, and only the group is changed to the given
                // owner name.
                fileEntry.SetOwner(fileEntry.OwnerUser.UserName, owner);
            }
            catch (Exception e)
            {
                // The fallback sets the owning user to the user running this process and the group
                // to the gid of the owner name.
                var group = Syscall.getgrnam(owner); var pass = Syscall.getpwnam(Environment.UserName);
                LinuxUtilities._logger.Trace("Setting owner using alternative user resolve method."); 
                
                try
                {
                    fileEntry.SetOwner(pass.pw_uid, group.gr_gid);
                }
                catch (Exception)
                {
                    // all good, may not exist, or belongs to another namespace
                    // no need to log - behaviour is valid as expected.
                }
            }

            // The existing mode bits are kept, and rwx for user and group plus r-x for others are
            // added. For example, 0600 becomes 0775.
            var permissions = fileEntry.Protection | FilePermissions.S_IRWXU | FilePermissions.S_IRWXG | FilePermissions.S_IROTH | FilePermissions.S_IXOTH;
            fileEntry.Protection = permissions;
        }

        /// <summary>
        /// Gets the mount point of the device.
        /// Returns null in case the device is not mounted.
        /// In case its a simple partition then the mounting point is searched in the uder partition and the associated mount path is returned.
        /// </summary>
        /// <param name="mountPoints">the cached list of mount points</param>
        /// <param name="devicePath">the disk path</param>
        /// <param name="mountPoint">
        /// outputs the mounting point of the disk at the specified path.
        /// If the disk at the specified path is not mounted or its not a simple partition then an empty string is returned.
        /// </param>
        /// <returns>true in case the mount point was found and false otherwise</returns>
        public static bool GetMountPoint(IList<LinuxMountPoint> mountPoints, string devicePath, out string mountPoint)
        {
            // A device matches either its own path or its partition's path, and the first entry in
            // the list wins.
            var mountPointEntry = mountPoints.FirstOrDefault(lmp => lmp.DevicePath == devicePath || lmp.Partition.DevicePath == devicePath);
            mountPoint = mountPointEntry == null ? string.Empty : mountPointEntry.MountPath;

            return mountPointEntry != null;
        }

        /// <summary>
        /// Mounts device
        /// </summary>
        /// <param name="devicePath">device path</param>
        /// <param name="mountPoint">path to mount</param>
        /// <param name="mountArgs">mount arguments</param>
        /// <param name="timeout">mount operation timeout</param>
        public static void MountDevice(string devicePath, string mountPoint, string mountArgs = "", int timeout = 30000)
        {
            _logger.Debug("Mounting device '{0}' at mount point '{1}', mount args '{2}'", devicePath, mountPoint, mountArgs);
            var psi = new ProcessStartInfo("mount", mountArgs + " " + devicePath + " " + mountPoint);
            using (var mountProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                mountProcessRunner.Execute(timeout);
            }
        }

        /// <summary>
        /// maximum supported blocksize to mount the guest with use of the virtual volume
        /// </summary>
        /// <param name="osInfo"></param>
        /// <param name="fsType"></param>
        /// <returns></returns>
        public static uint GetVirtualVolumeMaxBlockSize(OperatingSystemFamily osInfo, FileSystemType fsType = FileSystemType.Unknown)
        {
            // supported filesystems
            if (fsType == FileSystemType.Unknown || fsType == FileSystemType.Xfs)
            {
                // specific OS family supported
                switch (osInfo)
                {
                    case OperatingSystemFamily.LinuxRedhat:
                    case OperatingSystemFamily.LinuxCentos:
                    case OperatingSystemFamily.LinuxSles:
                    case OperatingSystemFamily.LinuxUbuntu14:
                    case OperatingSystemFamily.LinuxUbuntu16:

                    // covers the entire CentOS8+ branch
                    case OperatingSystemFamily cO8B when cO8B.IsCentos8Based():
                        return DefaultBlockSize;
                }
            }

            // 0 means the virtual volume is not supported for this OS and file system combination.
            return 0;
        }

        /// <summary>
        /// Gets the mount arguments for the file system type.
        /// </summary>
        /// <param name="fsType"></param>
        /// <param name="readonlyFlag"></param>
        /// <returns></returns>
        public static string GetMountArgs(FileSystemType fsType, bool readonlyFlag, string devicePath = "", string subvolume = "")
        {
            var mountArgs = "";
            if (readonlyFlag)
            {
                // The read-only path names the file system type explicitly. The default branch
                // below replaces this string, so unknown types are mounted without -t.
                mountArgs = "-t " + FileSystemTypeConverter.ToFileSystemName(fsType).ToLower();

                switch (fsType)
                {
                    case FileSystemType.Ext2:
                        mountArgs += " -o ro,noatime ";
                        break;

                    case FileSystemType.Ext3:
                        mountArgs += " -o ro,norecovery,noatime ";
                        break;

                    case FileSystemType.Ext4:
                        // no need to add journal / replay mount option for ext4 - will happen automatically
                        mountArgs += " -o ro,noload,norecovery,noatime ";
                        break;

                    case FileSystemType.Xfs:
                        // nouuid allows mounting a file system whose UUID matches one already
                        // mounted, as a copy of a disk would. norecovery keeps a read-only mount
                        // from needing to replay the log.
                        mountArgs += " -o ro,nouuid,norecovery,noatime ";   // muuid/nrecovery is important!
                        break;

                    case FileSystemType.Btrfs:
                        mountArgs += " -o ro,nodatasum,nodatacow,noatime";
                        // btrfs options are joined with commas and no spaces, so device= and
                        // subvol= stay part of the same -o list.
                        if (!string.IsNullOrEmpty(devicePath))
                            mountArgs += string.Format(",device={0}", devicePath);

                        if (!string.IsNullOrEmpty(subvolume))
                            mountArgs += string.Format(",subvol={0}", subvolume);

                        break;

                    default:
                        mountArgs = "-o ro ";  // default readonly without recovery
                        break;
                }
            }
            else
            {
                switch (fsType)
                {
                    case FileSystemType.Xfs: // XFS partition is mounted with nouuid
                        mountArgs = "-o nouuid ";
                        break;

                    case FileSystemType.Btrfs: // btrfs partition needs nodatasum and nodatacow to avoid file system corruption
                        mountArgs = "-o nodatasum,nodatacow";
                        if (!string.IsNullOrEmpty(devicePath))
                            mountArgs += string.Format(",device={0}", devicePath);
                        if (!string.IsNullOrEmpty(subvolume))
                            mountArgs += string.Format(",subvol={0}", subvolume);
                        break;

                    default:
                        // Other file systems are mounted read-write with no extra arguments.
                        mountArgs = "";
                        break;
                }
            }

            return mountArgs;
        }
        
        /// <summary>
        /// Unmounts device
        /// </summary>
        /// <param name="devicePath">path to unmount</param>
        /// <param name="force">if true -f option is added</param>
        /// <param name="lazy">if true -l option is added</param>
        public static void UnmountDevice(string devicePath, bool force = false, bool lazy = false)
        {
            _logger.Debug("Unmounting device '{0}' force={1}", devicePath, force);
            // When lazy is set it takes precedence, and -f is not added.
            var psi = new ProcessStartInfo("umount", (lazy ? "-l " : force ? "-f " : "") + devicePath);
            using (var unmountProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                unmountProcessRunner.Execute();
            }
        }

        /// <summary>
        /// Checks device file system
        /// </summary>
        /// <param name="devicePath">path to check</param>
        /// <param name="fsType">file system type</param>
        public static void CheckDeviceFs(string devicePath, FileSystemType fsType = FileSystemType.Unknown)
        {
            _logger.Debug("Checking file system on device '{0}'", devicePath);
            var fsck = "/sbin/fsck";
            // -n opens the file system read-only and answers no to every repair. -s serialises
            // checks, and -V prints what is run.
            var args = "-V -s -n ";
            if (fsType == FileSystemType.Btrfs)
            {
                fsck = "btrfsck";
                args = "";
            }
            else if ((fsType != FileSystemType.Unknown) && (fsType != FileSystemType.Xfs))
            {
                // For example, Ext4 becomes "/sbin/fsck.ext4". The whole path is lowercased.
                fsck = string.Format("/sbin/fsck.{0}", fsType).ToLower();
                args = "-n ";
            }
            else if (fsType == FileSystemType.Xfs)
            {
                fsck = "/sbin/xfs_repair";
                args = "-n ";
            }
            args += devicePath;

            var psi = new ProcessStartInfo(fsck, args);
            using (var fsckProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                fsckProcessRunner.Execute();
            }
        }

        /// <summary>
        /// Repairs XFS journal on device
        /// </summary>
        /// <param name="devicePath">path to check</param>
        public static void RepairXfsJournal(string devicePath)
        {
            _logger.Debug("Rapairing xfs journal on device '{0}'", devicePath);
            var fsck = "/sbin/xfs_repair";
            // -L zeroes the XFS log before repair. Metadata changes still in the log are
            // discarded.
            var args = "-L " + devicePath;

            var psi = new ProcessStartInfo(fsck, args);
            using (var fsckProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                fsckProcessRunner.Execute();
            }
        }

        /// <summary>
        /// Gets the current LVM device ids mapped to their corresponding device names.
        /// Performed by parsing output of the dmsetup command.
        /// </summary>
        /// <returns>The device names mapped to their device ids.</returns>
        public static IDictionary<string, LinuxDeviceId> GetLvmDeviceIds()
        {
            var lvmIds = new Dictionary<string, LinuxDeviceId>();

            // protect lvm commands.
            lock (_executeLvmCommandLock)
            {
                try
                {
                    string output = null;
                    string errorOutput = null;

                    // Execute dmsetup for ls
                    var exitCode = ExecuteCommand("dmsetup", "ls", ref output, ref errorOutput, -1);

                    if (exitCode == 127)
                    {
                        _logger.Trace("Unable to execute binary 'dmsetup'. It's not installed.");
                        return lvmIds;
                    }

                    if (output.Contains("No devices"))
                        return lvmIds;

                    using (var reader = new StringReader(output))
                    {
                        var line = reader.ReadLine();
                        // Reading stops at the first empty line, not only at end of output.
                        while (!string.IsNullOrEmpty(line))
                        {
                            // Parse output
                            var data = line.Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                            if (data.Length == 2 || data.Length == 3)
                            {
                                // Two line forms are handled. With two fields, the id is the
                                // second field with its first and last characters removed. With
                                // three fields, the parts are joined with ':' after dropping the
                                // leading character of the second field, its trailing character,
                                // and the last character of the third. For example, "(253," and
                                // "0)" become "253:0".
                                var deviceId = (data.Length == 2)
                                    ? new LinuxDeviceId(data[1].Substring(1, data[1].Length - 2))
                                    : new LinuxDeviceId(data[1].Substring(1, data[1].Length - 2) + ":" + data[2].Remove(data[2].Length - 1, 1));
                                // Add throws on a duplicate name. The catch below then returns the
                                // entries gathered so far.
                                lvmIds.Add(data[0], deviceId);
                            }
                            line = reader.ReadLine();
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.WarnException(e, "Unable to parse device id from dmsetup");
                }


                return lvmIds;
            }
        }

        /// <summary>
        /// Gets list of lvm pvs.
        /// </summary>
        /// <returns>list of lvm pvs</returns>
        public static IDictionary<string, string> GetLvmPvs()
        {
            var pvMap = new Dictionary<string, string>();

            lock (_executeLvmCommandLock)
            {
                try
                {
                    string output = null;
                    string errorOutput = null;
                    var exitCode = ExecuteCommand(LvmManage, "pvs", ref output, ref errorOutput, -1);
                    if (exitCode == 127)
                    {
                        _logger.Trace("Unable to execute binary 'lvm pvs'. It's not installed.");
                        return pvMap;
                    }

                    if (exitCode != 0)
                    {
                        _logger.Trace("Problem running 'lvm'; returned {0}.", exitCode);
                        return pvMap;
                    }

                    using (var reader = new StringReader(output))
                    {
                        var line = reader.ReadLine();
                        while (!string.IsNullOrEmpty(line))
                        {
                            // pvs
                            // 0 - PV, 1 - VG, 2 - Fmt, 3 - Attr, 4 - PSize, 5 - PFree
                            var data = line.Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                            // Requiring exactly six fields that start with a device path skips the
                            // header row. It also skips a PV without a volume group, since
                            // removing empty entries leaves fewer fields for it.
                            if (data.Length == 6 && data[0].StartsWith("/dev/", StringComparison.Ordinal) && !string.IsNullOrEmpty(data[1]))
                            {
                                // pv, vg
                                pvMap.Add(data[0], data[1]);
                            }
                            line = reader.ReadLine();
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.WarnException(e, "Unable to parse pvs from lvm");
                }

                return pvMap;
            }
        }
        
        /// <summary>
        /// Reads target of link file (symlink)
        /// </summary>
        /// <param name="link">file to read</param>
        /// <param name="waitTime">timeout</param>
        /// <returns>link target or null</returns>
        public static string ReadLinkTarget(this string link, int waitTime = -1)
        {
            lock (_readLinkTargetLock)
            {
                // File.Exists follows the link, so a dangling link returns null without running
                // readlink.
                if (!File.Exists(link))
                {
                    _logger.Trace("Unable to read target of link '{0}'. File does not exist.", link);
                    return null;
                }

                var target = string.Empty;
                try
                {
                    string output = null;
                    string errorOutput = null;
                    // -f resolves the whole chain of links to a canonical path.
                    var exitCode = ExecuteCommand("readlink", "-f " + link, ref output, ref errorOutput, waitTime);
                    if (exitCode != 0 || string.IsNullOrEmpty(output))
                    {
                        _logger.Trace("Unable to read target of link '{0}'. Exit code = '{1}', output = '{2}'.", link, exitCode, output);
                        return null;
                    }

                    // readlink ends its output with a newline, which would otherwise be part of
                    // the returned path.
                    target = output.TrimEnd(SpaceTabNewlineSeparator);
                }
                catch (Exception e)
                {
                    _logger.WarnException(e, "Unable to read target of link '{0}'", link);
                    return null;
                }

                return target;
            }
        }

        /// <summary>
        /// Clears btrfs journal
        /// </summary>
        /// <param name="devicePath">device path</param>
        /// <returns>true - success, false - utility is not installed</returns>
        public static bool ClearBtrfsJournal(string devicePath)
        {
            // btrfs-zero-log is deprecated by default.
            // Clearing the journal with sudo btrfs-zero-log can fail.
            _logger.Debug("Clearing btrfs journal on device '{0}'", devicePath);

            var fileName = "btrfs-zero-log";
            // The tool counts as installed only if it lies in one of these three directories.
            if (!(File.Exists("/bin/" + fileName)
                || File.Exists("/sbin/" + fileName)
                || File.Exists("/usr/sbin/" + fileName)))
            {
                _logger.Trace("Unable to execute binary '{0}'. It's not installed.", fileName);
                return false;
            }

            var args = devicePath;
            var psi = new ProcessStartInfo(fileName, args);
            using (var processRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                processRunner.Execute();
            }

            return true;
        }

        /// <summary>
        /// Clears btrfs journal using the non-deprecated method
        /// </summary>
        /// <param name="devicePath">device path</param>
        /// <returns>true - success, false - utility is not installed</returns>
        public static bool ClearBtrfsJournalEx(string devicePath)
        {
            _logger.Debug("Clearing btrfs journal ex on device '{0}'", devicePath);

            var fileName = "btrfs";
            if (!(File.Exists("/bin/" + fileName)
                || File.Exists("/sbin/" + fileName)
                || File.Exists("/usr/sbin/" + fileName)))
            {
                _logger.Trace("Unable to execute binary '{0}'. It's not installed.", fileName);
                return false;
            }

            // see https://btrfs.wiki.kernel.org/index.php/Problem_FAQ#What_do_I_do_if_I_have_a_bad_log_error.3F
            var args = "rescue zero-log " + devicePath;
            var psi = new ProcessStartInfo(fileName, args);
            using (var processRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                processRunner.Execute();
            }

            return true;
        }

        /// <summary>
        /// Recovers btrfs chunk tree. Removing bad chunks from the chunk tree.
        /// The degree of destruction depends on how badly the chunk tree is damaged.
        /// Possible filesystem data loss.
        /// </summary>
        /// <param name="devicePath">device path</param>
        /// <returns>true - success, false - utility is not installed</returns>
        public static bool RecoverBtrfsChunkTree(string devicePath)
        {
            // Please use with caution because might cause filesystem data loss;
            // It recovers the chunk tree in case it got corrupted. 
            // It scans the whole device and rebuilds the tree based on the data from the device.
            _logger.Debug("Recovering btrfs chunk tree on device '{0}'", devicePath);

            var fileName = "btrfs";
            if (!(File.Exists("/bin/" + fileName)
                || File.Exists("/sbin/" + fileName)
                || File.Exists("/usr/sbin/" + fileName)))
            {
                _logger.Trace("Unable to execute binary '{0}'. It's not installed.", fileName);
                return false;
            }

            // -y answers yes to every prompt, so chunk-tree rewriting proceeds unattended.
            var args = "rescue chunk-recover -v -y " + devicePath;
            var psi = new ProcessStartInfo(fileName, args);
            using (var processRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                processRunner.Execute();
            }

            return true;
        }

        /// <summary>
        /// Gets btrfs devices of the specified device
        /// </summary>
        /// <param name="devicePath">device path</param>
        /// <returns>retuen btrfs devices</returns>
        public static List<string> GetBtrfsDevices(string devicePath)
        {
            var devices = new List<string>();
            _logger.Trace("Getting btrfs devices for device '{0}'", devicePath);
            try
            {
                var fileName = "btrfs";
                var args = "filesystem show " + devicePath;
                var psi = new ProcessStartInfo(fileName, args)
                {
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = false,
                    RedirectStandardError = true
                };

                using (var process = Process.Start(psi))
                {
                    while (!process.StandardOutput.EndOfStream)
                    {
                        var devLine = process.StandardOutput.ReadLine().Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                        // On "devid" lines the device path is the eighth field.
                        if (devLine.Length >= 8 && string.CompareOrdinal(devLine[0], "devid") == 0)
                        {
                            // add btrfs device to our list
                            devices.Add(devLine[7]);
                        }
                    }

                    // Standard output is drained to end of stream before waiting, so the child
                    // cannot block on a full pipe.
                    process.WaitForExit();
                }
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Unable to parse devices from btrfs");
            }

            return devices;
        }

        /// <summary>
        /// Gets btrfs subvolumes
        /// </summary>
        /// <param name="mountPath">device mount path</param>
        /// <returns>Return btrfs subvolumes</returns>
        public static List<string> GetBtrfsSubvolumes(string mountPath)
        {
            var subvolumes = new List<string>();
            _logger.Debug("Getting btrfs subvolumes for device which is mounted as '{0}'", mountPath);
            try
            {
                var fileName = "btrfs";
                var args = "subvolume list " + mountPath;

                var psi = new ProcessStartInfo(fileName, args)
                {
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = false,
                    RedirectStandardError = true
                };

                using (var process = Process.Start(psi))
                {
                    while (!process.StandardOutput.EndOfStream)
                    {
                        var parts = process.StandardOutput.ReadLine().Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);

                        // ID 259 gen 120 top level 258 path .snapshots/3/snapshot
                        if (parts.Length >= 4
                            && string.CompareOrdinal(parts[parts.Length - 4], "level") == 0
                            && string.CompareOrdinal(parts[parts.Length - 3], "5") == 0
                            && string.CompareOrdinal(parts[parts.Length - 2], "path") == 0)
                        {
                            // add btrfs subvolume to our list
                            subvolumes.Add(parts[parts.Length - 1]);
                        }
                    }

                    process.WaitForExit();
                }
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Unable to parse subvolumes from btrfs device, mounted as '{0}'.", mountPath);
            }

            return subvolumes;
        }

        /// <summary>
        /// Gets MBR partition type from 'fdisk -l' output
        /// </summary>
        /// <param name="partitionPath">MBR partition path</param>
        /// <returns>MBR partition type</returns>
        public static int GetMbrPartitionType(string partitionPath)
        {
            // trim partition number to cut off the partition suffix
            var diskPath = partitionPath.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
            // If no digits were trimmed, the path is not a numbered partition, and 0 is returned
            // without running fdisk. 0 is also returned when no matching row is found or parsing
            // fails.
            if (string.CompareOrdinal(partitionPath, diskPath) == 0)
            {
                return 0;
            }

            var ptype = 0;
            var fileName = "/sbin/fdisk";
            var args = "-l " + diskPath;

            var psi = new ProcessStartInfo(fileName, args)
            {
                CreateNoWindow = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = false,
                RedirectStandardError = true
            };

            try
            {
                using (var process = Process.Start(psi))
                {
                    // find the line with appropriate partition and cut of its partition type
                    // Expected fdisk output: 
                    // "Device Boot Start End Blocks Id System
                    //  /dev/sde1 * 1 12486 100288108+ 83 Linux
                    //  /dev/sde2   12487 12886   3211288+ 5 Extended
                    //  /dev/sde5   12487 12886   3211256   82 Linux swap / Solaris"
                    // Partition type is expected to be after 5 or 6 column (depend on "Boot" column existance)
                    // if headers exist, find the "Id" to ifentify the correct column
                    var idcolumn = 5;
                    while (!process.StandardOutput.EndOfStream)
                    {
                        var devLine = process.StandardOutput.ReadLine();
                        if (!string.IsNullOrEmpty(devLine))
                        {
                            // trim whitespaces
                            var strSpace = new[] { ' ', '\t' };
                            var trimLine = devLine.TrimStart(strSpace);
                            // if starting with Device, identify the last "Id" column header value index
                            if (trimLine.StartsWith("Device", StringComparison.Ordinal))
                            {
                                var headers = trimLine.Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                                if (string.CompareOrdinal(headers[0], "Device") == 0)
                                {
                                    for (var i = 1; i < headers.Length; i++)
                                    {
                                        if (string.CompareOrdinal(headers[i], "Id") == 0)
                                        {
                                            idcolumn = i;
                                            break;
                                        }
                                    }
                                }
                            }
                            // if starts with our partitionPath, the next element means "Id"
                            else if (trimLine.StartsWith(partitionPath, StringComparison.Ordinal))
                            {
                                var devLineArray = trimLine.Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                                if (devLineArray.Length >= idcolumn && string.CompareOrdinal(devLineArray[0], partitionPath) == 0)
                                {
                                    // The partition type lies in the "Id" column. That column is
                                    // counted from the header, where "Boot" is a named column. A
                                    // row without the "*" boot flag has one field fewer, so the
                                    // index shifts down by one. For example, with header Id at
                                    // index 5, "/dev/sde2 12487 12886 3211288+ 5 Extended" yields
                                    // field 4, "5".
                                    var added = string.CompareOrdinal(devLineArray[1], "*") == 0 ? idcolumn : idcolumn - 1;
                                    // fdisk prints the Id in hexadecimal, so it is parsed base 16.
                                    ptype = Convert.ToInt32(devLineArray[added], 16);
                                    break;
                                }
                            }
                        }
                    }

                    process.WaitForExit();
                }
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Unable to parse partition path of MBR partition '{0}'", partitionPath);
            }

            return ptype;
        }

        /// <summary>
        /// Disables swap
        /// </summary>
        /// <param name="deviceName">device name</param>
        public static void DisableSwap(string deviceName = "")
        {
            _logger.Debug("Disable swap '{0}'", deviceName);
            // An empty device name turns off all swap with -a.
            var psi = new ProcessStartInfo(SwapOff, string.IsNullOrEmpty(deviceName) ? "-a" : deviceName);
            using (var swapoffProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                swapoffProcessRunner.Execute();
            }
        }

        /// <summary>
        /// Enables swap
        /// </summary>
        /// <param name="deviceName">device name</param>
        public static void EnableSwap(string deviceName = "")
        {
            _logger.Debug("Enable swap '{0}'", deviceName);
            // An empty device name turns on all swap in fstab with -a.
            var psi = new ProcessStartInfo(SwapOn, string.IsNullOrEmpty(deviceName) ? "-a" : deviceName);
            using (var swaponProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                swaponProcessRunner.Execute();
            }
        }

        /// <summary>
        /// Executes an LVM command
        /// </summary>
        /// <param name="command">The command to execute</param>
        /// <returns>True if command was executed, otherwise false</returns>
        public static bool ExecuteLvmCommand(string command)
        {
            _logger.Debug("Execute lvm command '{0}'", command);

            lock (_executeLvmCommandLock)
            {
                try
                {
                    var psi = new ProcessStartInfo(LvmManage, command);
                    using (var runner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
                    {
                        runner.Execute();
                    }
                }
                catch (Exception e)
                {
                    // Failures are reported as false rather than thrown; the exception is logged
                    // at debug level only.
                    _logger.DebugException(e, "Failed to execute lvm command '{0}'", command);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the logical volumes names in a Volume Group
        /// </summary>
        /// <param name="vgName">The Volume Group Name</param>
        /// <param name="logicalVolumes">The logical volume ids for a given volume group</param>
        /// <param name="getAll">Indicates weather we should include all volumes, including snapshot and replicated</param>
        /// <returns>true if succeeded, otherwise false</returns>
        public static bool GetLvmVolumeGroupLogicalVolumes(string vgName, out List<string> logicalVolumes, bool getAll = false)
        {
            lock (_executeLvmCommandLock)
            {
                logicalVolumes = new List<string>();
                var sb = new StringBuilder();
                var sbErr = new StringBuilder();
                // -a also lists internal volumes such as snapshot and mirror parts.
                var args = "lvs " + vgName + (getAll ? " -a" : "");
                var psi = new ProcessStartInfo(LvmManage, args);

                using (var runner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(sbErr, sb), false))
                {
                    _logger.Trace("Executing '{0} {1}'", LvmManage, args);
                    try
                    {
                        runner.Execute();
                    }
                    catch (InvalidOperationException e)
                    {
                        _logger.WarnException(e, "Failed to execute process '{0} {1}'.", LvmManage, args);
                        return false;
                    }
                    catch (Win32Exception e)
                    {
                        // Native error 2 means lvm was not found. This is logged at trace level
                        // only, as an expected absence.
                        if (e.NativeErrorCode == 2)
                        {
                            _logger.TraceException(e, "Failed to execute process '{0} {1}'. '{0}' is not installed.", LvmManage, args);
                            return false;
                        }

                        _logger.WarnException(e, "Failed to execute process '{0} {1}'.", LvmManage, args);
                        return false;
                    }

                    // Line 0 of the listing is the column header. Blank lines are skipped, and the
                    // first field of each remaining line is the logical volume name.
                    var lines = sbErr.ToString().Split('\n');
                    // we start at line 1 as line 0 is not interesting. 
                    for (int i = 1; i < lines.Length; i++)
                    {
                        var parts = lines[i].Split(SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 0)
                        {
                            continue;
                        }
                        logicalVolumes.Add(parts[0]);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Executes a RAID command
        /// https://raid.wiki.kernel.org/index.php/Linux_Raid
        /// </summary>
        /// <param name="command">The command to execute</param>
        /// <param name="output">Returns the output of the command after execution</param>
        /// <param name="answerYes">Determines whether we block commands that require answering a question</param>
        /// <returns>True if command was executed, otherwise false</returns>
        public static bool ExecuteRaidCommand(string command, ref string output, bool answerYes = false)
        {
            lock (_executeRaidCommandLock)
            {
                var sb = new StringBuilder();
                var sbErr = new StringBuilder();
                var fileName = answerYes ? "/bin/bash" : RaidManage;
                // Going through bash lets "yes" answer mdadm's prompts. It also lets shell syntax
                // inside the command, such as the "> file" redirection used by BackupRaidConfig,
                // be applied. Without answerYes, mdadm would receive those characters as literal
                // arguments.
                var args = answerYes ? "-c 'yes | mdadm " + command + "'" : command;
                var psi = new ProcessStartInfo(fileName, args);

                using (var runner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(sbErr, sb), false))
                {
                    _logger.Trace("Executing '{0} {1}'", RaidManage, command);
                    try
                    {
                        runner.Execute();
                    }
                    catch (InvalidOperationException e)
                    {
                        _logger.WarnException(e, "Failed to execute process '{0} {1}'.", RaidManage, command);
                        return false;
                    }
                    catch (Win32Exception e)
                    {
                        if (e.NativeErrorCode == 2)
                        {
                            _logger.TraceException(e, "Failed to execute process '{0} {1}'. '{0}' is not installed.", RaidManage, command);
                            return false;
                        }

                        _logger.WarnException(e, "Failed to execute process '{0} {1}'.", RaidManage, command);
                        return false;
                    }

                    output = sbErr.ToString();

                    return true;
                }
            }
        }

        /// <summary>
        /// Updates RAID /etc/mdadm.conf /etc/mdadm/mdadm.conf
        /// </summary>
        public static void BackupRaidConfig()
        {
            _logger.Debug("Backup raid config");

            var errorOutput = string.Empty;
            // Both locations are written, and the results of both calls are ignored.
            ExecuteRaidCommand("--detail --scan > /etc/mdadm.conf", ref errorOutput, true);
            ExecuteRaidCommand("--detail --scan > /etc/mdadm/mdadm.conf", ref errorOutput, true);
        }

        /// <summary>
        /// Updates LVM /etc/lvm/backup
        /// </summary>
        public static void BackupLvmConfig()
        {
            _logger.Debug("Backup lvm config");

            lock (_executeLvmCommandLock)
            {
                var psi = new ProcessStartInfo(LvmManage, "vgcfgbackup");
                using (var lvmProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
                {
                    lvmProcessRunner.Execute();
                }
            }
        }

        /// <summary>
        /// Disables LVM
        /// </summary>
        /// <param name="devicePath">device path</param>
        public static void DisableLvm(string devicePath)
        {
            _logger.Debug("Disable lvm '{0}'", devicePath);

            lock (_executeLvmCommandLock)
            {
                // -f removes the logical volume without asking for confirmation.
                var psi = new ProcessStartInfo(LvmManage, "lvremove " + devicePath + " -f");
                using (var lvmProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
                {
                    lvmProcessRunner.Execute();
                }
            }
        }


        /// <summary>
        /// Disables Raid
        /// </summary>
        /// <param name="devicePath">device path</param>
        public static void DisableRaid(string devicePath)
        {
            _logger.Debug("Disable raid '{0}'", devicePath);

            lock (_executeRaidCommandLock)
            {
                var psi = new ProcessStartInfo(RaidManage, "--stop " + devicePath);
                using (var lvmProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
                {
                    lvmProcessRunner.Execute();
                }
            }
        }
        
        /// <summary>
        /// Adds udev rule
        /// </summary>
        /// <param name="fileName">file to add</param>
        /// <param name="rule">rule string</param>
        /// <returns>true - success, false - the file does not exist</returns>
        public static bool AddUdevRule(string fileName, string rule)
        {
            _logger.Debug("Adding udev rule '{0}' to file '{1}'", rule, fileName);

            var contents = string.Empty;
            if (File.Exists(fileName))
            {
                contents = File.ReadAllText(fileName);
            }

            using (var writer = File.CreateText(fileName))
            {
                // The rule is placed before the existing contents. CreateText truncates the file,
                // so the file is rewritten in full and created if absent. True is always returned.
                writer.Write(rule + contents);
            }

            return true;
        }

        /// <summary>
        /// Remove udev rule
        /// </summary>
        /// <param name="fileName">file to clear</param>
        /// <param name="rule">rule string</param>
        /// <returns>true - success, false - the file does not exist or rule was not found</returns>
        public static bool RemoveUdevRule(string fileName, string rule)
        {
            _logger.Debug("Removing udev rule '{0}' from file '{1}'", rule, fileName);

            if (!File.Exists(fileName))
            {
                return false;
            }
            var contents = File.ReadAllText(fileName);

            // Only the first occurrence is removed. Later copies of the same rule stay in the
            // file.
            var index = contents.IndexOf(rule, StringComparison.Ordinal);
            if (index < 0)
            {
                return false;
            }

            using (var writer = File.CreateText(fileName))
            {
                writer.Write(contents.Remove(index, rule.Length));
            }

            return true;
        }

        /// <summary>
        /// Reload udev rules
        /// </summary>
        public static void ReloadUdevRules()
        {
            _logger.Debug("Reloading udev rules");

            var psi = new ProcessStartInfo(UdevManage, "control --reload-rules");
            using (var udevProcessRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(_logger), false))
            {
                udevProcessRunner.Execute();
            }
        }

        /// <summary>
        /// find out if a partition is a luksPartition
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        public static bool isDeviceLuks(string devicePath)
        {
            var isLuksResult = false;
            try
            {
                string output = null;
                string errorOutput = null;
                // If cryptsetup is missing, false is returned.
                var exitCode = ExecuteCommand("cryptsetup", "isLuks " + devicePath, ref output, ref errorOutput, -1);
                if (exitCode == 127)
                {
                    _logger.Trace("Unable to execute binary 'cryptsetup'. It's not installed.");
                    return isLuksResult;
                }

                isLuksResult = exitCode == 0;
            }
            catch (Exception e)
            {
                _logger.WarnException(e, "Unable to get result from cryptsetup");
            }

            return isLuksResult;
        }

        /// <summary>
        /// Drops kernel caches
        /// </summary>
        public static void DropKernelCaches()
        {
            _logger.Debug("Dropping kernel caches");
            // Writing 3 frees the page cache plus dentries and inodes. This needs root.
            File.WriteAllText("/proc/sys/vm/drop_caches", "3");
        }

        /// <summary>
        /// Causes OS to rescan block device via partprobe or partx, and then drop kernel caches.
        /// </summary>
        /// <param name="device">Device name without the prefix, e.g. sdf</param>
        public static void RescanBlockDevice(string device)
        {
            try
            {
                _logger.Debug("Rescanning block device '{0}' via partprobe.", device);
                var devicePath = string.Format("/dev/{0}", device);
                var psi = new ProcessStartInfo(LinuxUtilities.Partprobe, devicePath);
                var runnerOut = new StringBuilder();
                var runnerErr = new StringBuilder();
                using (var runner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(runnerOut, runnerErr)))
                {
                    runner.Execute();
                    // partprobe counts as successful only with exit code 0 and nothing on stderr.
                    // Any warning falls through to partx.
                    if (runner.ExitCode == 0 && runnerErr.Length == 0)
                    {
                        _logger.Debug("Rescanned block device '{0}' via partprobe successfully.", devicePath);
                        return;
                    }
                    _logger.Error("Process '{0} {1}' exited with error code: {2}.\r\nStdErr: '{3}'.\r\nStdOut: '{4}'.\r\nTrying plan B '{5}' instead...", Partprobe, devicePath, runner.ExitCode, runnerErr.ToString(), runnerOut.ToString(), Partx);
                    // partx -u updates the kernel's partition table for the device, as a second
                    // attempt.
                    var args = string.Format("-u {0}", devicePath);
                    var partxpsi = new ProcessStartInfo(LinuxUtilities.Partx, args);
                    runnerOut = new StringBuilder();
                    runnerErr = new StringBuilder();
                    using (var partxrunner = _processRunnerFactory.Create(partxpsi, _statusWriterFactory.Create(runnerOut, runnerErr)))
                    {
                        partxrunner.Execute();
                        if (partxrunner.ExitCode == 0 && runnerErr.Length == 0)
                        {
                            _logger.Debug("Rescanned block device '{0}' via partx successfully.", devicePath);
                            return;
                        }
                        _logger.Error("Process '{0} {1}' exited with error code: {2}.\r\nStdErr: '{3}'.\r\nStdOut: '{4}'.\r\nTrying final chance plan C to drop kernel caches.", Partx, args, partxrunner.ExitCode, runnerErr.ToString(), runnerOut.ToString());
                        return;
                    }
                }
            }
            finally
            {
                DropKernelCaches();
                // Sleep(0) only yields the rest of this thread's time slice; it adds no delay.
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Gets temporary mont point name in form '/tmp/randomfilenamegeneratedbyos'
        /// </summary>
        /// <returns>temporary month point path</returns>
        public static string GetTemporaryMountPointName()
        {
            var mountPointPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The directory is created here, so the returned path already exists for use as a
            // mount point.
            Directory.CreateDirectory(mountPointPath);
            return mountPointPath;
        }

        /// <summary>
        /// Adds the bits for the extents to a bitmap.
        /// </summary>
        /// <param name="extents">Physical extents</param>
        /// <param name="bitmap">Bitmap to update</param>
        public static void AddExtentsToBitmap(LinuxFileExtents extents, IBitmap bitmap)
        {
            foreach (var extent in extents.Extents)
            {
                // The bitmap has one bit per 8192-byte block. A set range is widened outward to
                // whole blocks, so any block the extent touches is marked. For example, offset
                // 10000 and length 5000 give startBlock 1 and startOffset 1808. blockCount is then
                // ceil((5000 + 1808) / 8192) = 1, so block 1 (bytes 8192..16383) is set, covering
                // bytes 10000..14999.
                var startBlockDouble = extent.Offset / 8192d;
                var startBlock = (ulong)Math.Floor(startBlockDouble);
                var startOffset = (ulong)((startBlockDouble - startBlock) * 8192d);
                // Adding startOffset before rounding up counts the partial first block. Without
                // it, an extent that crosses a block boundary would lose its last block.
                var blockCount = (long)Math.Ceiling((extent.Length + startOffset) / 8192d);
                if (blockCount > 0)
                {
                    bitmap.SetRange(startBlock, (ulong)blockCount, true);
                }
            }
        }

        /// <summary>
        /// Excludes the bits for the extents from a bitmap.
        /// This can be used, for example, to exclude the holes found in a file.
        /// </summary>
        /// <param name="extents">Physical extents</param>
        /// <param name="bitmap">Bitmap to update</param>
        public static void ExcludeExtentsFromBitmap(LinuxFileExtents extents, IBitmap bitmap)
        {
            foreach (var extent in extents.Extents)
            {
                // Unlike AddExtentsToBitmap, this narrows inward: only blocks lying wholly inside
                // the extent are cleared. A block shared with neighbouring data is never cleared.
                var startBlockDouble = extent.Offset / 8192d;
                var startBlock = (ulong)Math.Ceiling(startBlockDouble);
                var startOffset = (ulong)((startBlock - startBlockDouble) * 8192d);
                // For example, offset 10000 and length 20000 give startBlock 2 and startOffset
                // 6384. blockCount is then floor(13616 / 8192) = 1, so only block 2 (16384..24575)
                // is cleared. A hole shorter than one aligned block gives 0 or less, and nothing
                // is cleared.
                var blockCount = (long)Math.Floor(((double)extent.Length - startOffset) / 8192d);

                if (blockCount > 0)
                {
                    bitmap.SetRange(startBlock, (ulong)blockCount, false);
                }
            }
        }

        /// <summary>
        /// Executes command and return output streams and exit code
        /// </summary>
        /// <param name="processName">File name</param>
        /// <param name="args">Command arguments</param>
        /// <param name="output">Execution output</param>
        /// <param name="errorOutput">Error output</param>
        /// <param name="waitTime">Timeout in ms</param>
        /// <param name="asyncReadOutput">Read output async</param>
        /// <returns>Exit code</returns>
        public static int ExecuteCommand(string processName, string args, ref string output, ref string errorOutput, int waitTime = -1, bool asyncReadOutput = false)
        {
            var standardError = new StringBuilder();
            var standardOut = new StringBuilder();
            var psi = new ProcessStartInfo(processName, args);

            // In case of processes that piped data there may be a deadlock when we try to read one stream synchronously while the other is still busy. 
            // When running the child process with a privy to logg the output/error log traces this causes a significant slow-down especially with big data output. 
            // Hence writing child process output to logger async to avoid a deadlock with the parent process fast pipe and slow output/error processing.  
            using (var processRunner = _processRunnerFactory.Create(psi, _statusWriterFactory.Create(standardOut, standardError)))
            {
                LinuxUtilities._logger.Trace("Executing '{0} {1}'", processName, args);
                try
                {
                    // Output is read asynchronously only when both the config switch and the
                    // caller's flag are true.
                    processRunner.Execute(waitTime, LinuxUtilities.AsyncReadChildProcessOutputEnabled & asyncReadOutput);
                }
                catch (InvalidOperationException e)
                {
                    // This failure is only logged. Execution falls through, and the exit code and
                    // whatever output was captured are still returned.
                    LinuxUtilities._logger.TraceException(e, "Failed to execute process '{0} {1}' {2}.", processName, args, (waitTime == -1 ? "without timeout" : $"with timeout '{waitTime}' ms"));
                }
                catch (Win32Exception e)
                {
                    // Native error 2 means the executable was not found. The shell's "command not
                    // found" code 127 is returned, and callers test for 127 to treat the tool as
                    // not installed.
                    if (e.NativeErrorCode == 2)
                    {
                        LinuxUtilities._logger.TraceException(e, "Failed to execute process '{0} {1}'. '{0}' is not found.", processName, args);
                        return 127;
                    }
                    else
                    {
                        LinuxUtilities._logger.TraceException(e, "Failed to execute process '{0} {1}'.", processName, args);
                    }
                }

                output = standardOut.ToString();
                errorOutput = standardError.ToString();
                return processRunner.ExitCode;
            }
        }
    }
} // namespace Replay.Common.Implementation.Utilities
