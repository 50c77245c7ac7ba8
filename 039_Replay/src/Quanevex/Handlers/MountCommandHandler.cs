/*
 * Mounts a remote recovery-point volume image on the local Linux machine. PerformMount checks nbd
 * availability, the target directory, existing mounts and file-system compatibility, attaches the
 * image as a block device, then passes it to ProcessAttachedDevice. That method sorts the device
 * into LVM physical volume, RAID member, plain file system, or (for a cloud snapshot with no file
 * system on the whole disk) separate partitions mounted under "p<N>" subdirectories. MountLvm and
 * MountRaid activate only groups made entirely of "/dev/nbd" devices, and MountRaid feeds the
 * array device back into ProcessAttachedDevice. Results are combined with &=, so one failed mount
 * makes the whole call report false. The DryMount flag runs detection and activation but skips
 * actual mounts.
 */
using Replay.Agent.Implementation.LVM;
using Replay.Agent.Implementation.Raid;
using Replay.Quanevex.Commands;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.VirtualDiskDriver;
using Replay.Common.Implementation.Win32Api;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Replay.Quanevex.Handlers
{
    public class MountCommandHandler : CommandHandler
    {
        /// <summary>
        /// Shared device inventory; it is refreshed after block-device and RAID rescans so that
        /// later lookups see new partitions and arrays.
        /// </summary>
        private LinuxHardware _linuxHardware;
        private ILvmMetadataService _lvmMetadataService;
        private IRaidMetadataService _raidMetadataService;

        public MountCommandHandler(CommandParser parser) : base(parser)
        {
            _linuxHardware = GetLinuxHardware();
            _lvmMetadataService = GetLvmMetadataService();
            _raidMetadataService = GetRaidMetadataService();
            RequiresServerCredentials = true;
        }

        public MountCommandHandler(InteractiveStateManager manager) : base(manager)
        {
            _linuxHardware = GetLinuxHardware();
            _lvmMetadataService = GetLvmMetadataService();
            _raidMetadataService = GetRaidMetadataService();
            RequiresServerCredentials = true;
        }

        [DllImport("libc", EntryPoint = "mount")]
        private static extern int mount(string path);

        public override void HandleCommand()
        {
            InteractiveStateManager manager = new InteractiveStateManager(Parser.ServerInformation);
            manager.GetAgents();

            // The manager is passed to the argument parser, presumably so it can resolve the
            // arguments against the agents and recovery points it loaded.
            var mArgs = MountCommandArguments.CreateFromInteractive(Parser.CommandArguments.Arguments.Split(' '), manager);

            PerformMount(mArgs, Parser.ServerInformation);
        }

        public override void HandleInteractiveCommand()
        {
            var mArgs = MountCommandArguments.CreateFromInteractive(StateManager.CommandParameters, StateManager);

            PerformMount(mArgs, StateManager.ServerInformation);
        }

        /// <summary>
        /// Check if the tool can mount FS
        /// </summary>
        /// <param name="fsType">File system type</param>
        /// <param name="canMountXfs">Can local Linux machine mount XFS?</param>
        /// <param name="canMountBtrfs">Can local Linux machine mount BTRFS?</param>
        /// <returns>True if the tool can mount FS or false otherwise</returns>
        private bool CanMountFs(Replay.Common.Contracts.Storage.FileSystemType fsType, bool canMountXfs = true, bool canMountBtrfs = true)
        {
            // Non-Linux types always return false. For example, Xfs with canMountXfs false returns
            // false, and Btrfs with canMountBtrfs true returns true.
            return fsType.IsLinux() &&
                (fsType != Common.Contracts.Storage.FileSystemType.Xfs || canMountXfs) &&
                (fsType != Common.Contracts.Storage.FileSystemType.Btrfs || canMountBtrfs);
        }

        /// <summary>
        /// Returns true unless a mount attempted here, or in the LVM/RAID helpers it calls, fails.
        /// A declined prompt or a skipped file system leaves the result true.
        /// </summary>
        private bool ProcessAttachedDevice(string devicePath, Common.Contracts.Metadata.Storage.DataSourceType dataSourceType,
            string mountPath, MountFlags mountFlags, bool canMountXfs, bool canMountBtrfs)
        {
            var result = true;

            // A null result means no file system or volume signature was detected on the whole
            // device.
            var fsInfo = FileSystemLinux.GetFileSystemInformation(devicePath, true, false, true);

            // A cloud snapshot whose whole disk shows no file system is treated as a partitioned
            // disk. Rescanning the block device first lets partitions appear before the device
            // list is refreshed.
            var isCloudSnapshot = dataSourceType == Common.Contracts.Metadata.Storage.DataSourceType.CloudSnapshot &&
                                  fsInfo == null;

            if (isCloudSnapshot)
            {
                var deviceName = devicePath.Split('/').Last();

                LinuxUtilities.RescanBlockDevice(deviceName);
            }

            // The refresh must follow the rescan, or the disk lookup below would miss the new
            // partitions.
            _linuxHardware.RefreshDevices();

            var isLvm = false;
            var isRaid = false;

            if (fsInfo != null)
            {
                if (string.CompareOrdinal(fsInfo.FsType, "LVM2_member") == 0)
                {
                    isLvm = true;
                    Console.WriteLine($"{fsInfo.FsType} detected on '{devicePath}'");

                    Console.Write(
                        "Mounting LVM with existing VG name can take unexpected result. Are you sure you want to proceed? (Y/N) ");
                    // Only "y" or "yes", in any case and with surrounding spaces trimmed,
                    // proceeds. Any other answer, including null at end of input, skips the group
                    // and leaves result unchanged.
                    var answer = Console.ReadLine()?.ToLower().Trim();
                    if (answer == "yes" || answer == "y")
                        result &= MountLvm(devicePath, mountPath, mountFlags, canMountXfs: canMountXfs, canMountBtrfs: canMountBtrfs);
                }
                else if (string.CompareOrdinal(fsInfo.FsType, "linux_raid_member") == 0)
                {
                    isRaid = true;
                    Console.WriteLine($"{fsInfo.FsType} detected on '{devicePath}'");

                    Console.Write(
                        "Mounting RAID with existing name can take unexpected result. Are you sure you want to proceed? (Y/N) ");
                    var answer = Console.ReadLine()?.ToLower().Trim();
                    if (answer == "yes" || answer == "y")
                        result &= MountRaid(devicePath, mountPath, mountFlags, canMountXfs, canMountBtrfs);

                }
            }

            if (isCloudSnapshot)
            {
                Console.WriteLine($"Disk mounted to '{devicePath}', trying to get partitions...");

                LvmMetadata lvmMetadata = null;

                var nbdDisk = _linuxHardware.Disks.FirstOrDefault(d => string.CompareOrdinal(d.DevicePath, devicePath) == 0);

                // The filter below drops the entry whose path equals the disk's own, so more than
                // one entry is needed for a real partition to exist. Partitions with zero blocks
                // are also skipped.
                if (nbdDisk != null && nbdDisk.Partitions.Count() > 1)
                {
                    foreach (var part in nbdDisk.Partitions.Where(p => string.CompareOrdinal(p.DevicePath, nbdDisk.DevicePath) != 0 && p.NumberOfBlocks != 0))
                    {
                        var partDevicePath = part.DevicePath;
                        var partNumber = part.PartitionNumber;
                        Console.Write($"Got partition #'{partNumber}', trying to get fs type... ");

                        fsInfo = FileSystemLinux.GetFileSystemInformation(partDevicePath, true, false, true);

                        if (fsInfo != null)
                        {
                            Console.WriteLine($"{fsInfo.FsType} detected on '{partDevicePath}'");
                            // For example, mountPath "/mnt/rp/" and partition 2 give "/mnt/rp/p2".
                            var partMountPath = mountPath.TrimEnd('/') + $"/p{partNumber}";

                            if (string.CompareOrdinal(fsInfo.FsType, "LVM2_member") == 0)
                            {
                                Console.Write(
                                    "Mounting LVM with existing VG name can take unexpected result. Are you sure you want to proceed? (Y/N) ");
                                var answer = Console.ReadLine()?.ToLower().Trim();
                                if (answer == "yes" || answer == "y")
                                {
                                    // LVM is rescanned at most once per disk. The metadata is then
                                    // reused for later LVM partitions, and passing it in makes
                                    // MountLvm skip its own rescan.
                                    if (lvmMetadata == null && LinuxUtilities.ExecuteLvmCommand("pvscan --cache") &&
                                        LinuxUtilities.ExecuteLvmCommand("vgscan --mknodes"))
                                    {
                                        LinuxUtilities.BackupLvmConfig();
                                        lvmMetadata = _lvmMetadataService.GetMetadata();
                                    }
                                    result &= MountLvm(partDevicePath, partMountPath, mountFlags, lvmMetadata, canMountXfs, canMountBtrfs);
                                }
                            }
                            else if (string.CompareOrdinal(fsInfo.FsType, "linux_raid_member") == 0)
                            {
                                Console.Write(
                                    "Mounting RAID with existing name can take unexpected result. Are you sure you want to proceed? (Y/N) ");
                                var answer = Console.ReadLine()?.ToLower().Trim();
                                if (answer == "yes" || answer == "y")
                                    result &= MountRaid(partDevicePath, partMountPath, mountFlags, canMountXfs, canMountBtrfs);
                            }
                            else
                            {
                                var fsType = FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);

                                // Unlike the whole-device branch below, an unmountable file system
                                // on a partition is skipped without a warning.
                                if (CanMountFs(fsType, canMountXfs, canMountBtrfs) &&
                                    (mountFlags & MountFlags.DryMount) != MountFlags.DryMount)

                                {
                                    // The last argument is readonly, so the mount is read-only
                                    // unless the Writable flag is set.
                                    result &= MountDevice(partDevicePath, partMountPath, fsType,
                                        (mountFlags & MountFlags.Writable) != MountFlags.Writable);
                                }
                            }
                        }
                        else
                        {
                            Console.WriteLine("Failed");
                        }
                    }
                }
            }
            else if (fsInfo != null && !isLvm && !isRaid && (mountFlags & MountFlags.DryMount) != MountFlags.DryMount)
            {
                // This branch runs only when fsInfo is non-null. A device with no detected file
                // system is left unmounted.
                var fsType = FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);
                if (CanMountFs(fsType, canMountXfs, canMountBtrfs))
                {
                    // Neither the LVM nor the RAID branch ran here, so result is still true and
                    // plain assignment matches combining with &=.
                    result = MountDevice(devicePath, mountPath, fsType,
                        (mountFlags & MountFlags.Writable) != MountFlags.Writable);
                }
                else
                {
                    Console.WriteLine($"WARNING! Mounting {fsType.ToFileSystemName()} RP to the system can lead to the unexpected result.");
                    Console.WriteLine("Skipping mount operation...");
                    Console.WriteLine(
                        "You can perform mount manually from the command line with appropriate mount flags.");
                }
            }

            return result;
        }

        /// <summary>
        /// Mounts every logical volume of each volume group that contains devicePath, at
        /// mountPath/&lt;vg&gt;/&lt;lv&gt;. For example "/mnt/rp", group "vg0" and volume "root"
        /// give "/mnt/rp/vg0/root". Returns false if any of those mounts fails.
        /// </summary>
        private bool MountLvm(string devicePath, string mountPath, MountFlags mountFlags, 
            LvmMetadata lvmMetadata = null, bool canMountXfs = true, bool canMountBtrfs = true)
        {
            bool result = true;
            //Rescan LVM to get the latest metadata
            if (lvmMetadata == null && LinuxUtilities.ExecuteLvmCommand("pvscan --cache") &&
                LinuxUtilities.ExecuteLvmCommand("vgscan --mknodes"))
            {
                LinuxUtilities.BackupLvmConfig();
                lvmMetadata = _lvmMetadataService.GetMetadata();
            }

            if (lvmMetadata != null)
            {
                foreach (var vg in lvmMetadata.VolumeGroups)
                {
                    // Restricting to groups built only from nbd devices keeps the machine's own
                    // volume groups from being activated or mounted.
                    if (vg.PhysicalVolumes.All(pv => pv.Device.StartsWith("/dev/nbd", StringComparison.Ordinal)))
                    {
                        if (vg.PhysicalVolumes.Any(pv => string.CompareOrdinal(pv.Device, devicePath) == 0))
                        {
                            // Activation runs before the DryMount check, so a dry mount still
                            // activates the group but mounts nothing.
                            if (LinuxUtilities.ExecuteLvmCommand($"vgchange -a y {vg.Name}") &&
                                (mountFlags & MountFlags.DryMount) != MountFlags.DryMount)
                            {
                                if (!Directory.Exists(mountPath))
                                {
                                    Directory.CreateDirectory(mountPath);
                                }

                                var vgDir = mountPath + "/" + vg.Name;
                                if (!Directory.Exists(vgDir))
                                {
                                    Directory.CreateDirectory(vgDir);
                                }

                                foreach (var lv in vg.LogicalVolumes)
                                {
                                    var fsInfo = FileSystemLinux.GetFileSystemInformation(lv.DeviceName, true, false, true);

                                    if (fsInfo != null)
                                    {
                                        var fsType = FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);

                                        // Logical volumes with no detected file system, or one
                                        // that CanMountFs rejects, are skipped silently.
                                        if (CanMountFs(fsType, canMountXfs, canMountBtrfs))
                                        {
                                            var partMountPath = vgDir + "/" + lv.Name;
                                            result &= MountDevice(lv.DeviceName, partMountPath, fsType,
                                                (mountFlags & MountFlags.Writable) != MountFlags.Writable);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Assembles the RAID array containing devicePath and processes each matching array device
        /// as a possibly partitioned disk under mountPath/&lt;array name&gt;.
        /// </summary>
        private bool MountRaid(string devicePath, string mountPath, MountFlags mountFlags, bool canMountXfs = true, bool canMountBtrfs = true)
        {
            bool result = true;
            var mdadmOutput = string.Empty;
            // The config is backed up only if the command succeeds. The device refresh and
            // metadata read still run either way.
            if (LinuxUtilities.ExecuteRaidCommand($"--incremental {devicePath}", ref mdadmOutput, true))
            {
                LinuxUtilities.BackupRaidConfig();
            }
            _linuxHardware.RefreshDevices();

            //Rescan MD to get the latest metadata
            RaidMetadata raidMetadata = _raidMetadataService.GetMetadata();
            if (raidMetadata != null)
            {
                foreach (var raid in raidMetadata.VolumeGroups)
                {
                    if (raid.Active)
                    {
                        // Only active arrays built entirely from nbd devices that include this
                        // device are handled, so local arrays are left alone.
                        if (raid.PhysicalVolumes.All(pv => pv.Device.StartsWith("/dev/nbd", StringComparison.Ordinal)))
                        {
                            if (raid.PhysicalVolumes.Any(pv => string.CompareOrdinal(pv.Device, devicePath) == 0))
                            {
                                if ((mountFlags & MountFlags.DryMount) != MountFlags.DryMount)
                                {
                                    if (!Directory.Exists(mountPath))
                                    {
                                        Directory.CreateDirectory(mountPath);
                                    }

                                    string raidDir = mountPath + "/" + raid.LogicalVolume.Name;
                                    // The array device is passed in as a cloud snapshot. An array
                                    // with no file system at its top level is then split into
                                    // partitions under raidDir/p<N>, while a plain file system is
                                    // mounted at raidDir.
                                    result &= ProcessAttachedDevice(raid.LogicalVolume.DeviceName, Common.Contracts.Metadata.Storage.DataSourceType.CloudSnapshot, raidDir, 
                                        mountFlags, canMountXfs, canMountBtrfs);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks run in a fixed order: free nbd devices, valid arguments, target directory,
        /// existing mount at that path, then file-system compatibility. Only after all of them does
        /// it attach and mount. Every failure prints a message and returns.
        /// </summary>
        private void PerformMount(MountCommandArguments args, ServerInformation serverInfo)
        {
            _logger.Trace("entering PerformMount()");
            _logger.Trace("args = {0}", args);
            _logger.Trace("serverInfo = {0}", serverInfo);

            var attachedVolumes = GetAttachedVolumeNames();

            // This busy check runs before the null-argument check, so it can report busy devices
            // even for invalid arguments.
            if (attachedVolumes.Count >= TevoLibWrapperLinux.NbdDevicesCount)
            {
                Console.WriteLine(
                    "All nbd devices are busy.  Please try again later.");
                return;
            }
            if (args != null)
            {
                // A dry mount skips both the directory-existence check and the already-mounted
                // check.
                if (((args.Flags & MountFlags.DryMount) == MountFlags.DryMount) || Directory.Exists(args.MountPath))
                {
                    // Check if the specified mount path is already mounted and mount if not with the preferred settings
                    var mountPoint = LinuxMountPoint.GetMountPoints().FirstOrDefault(x => string.CompareOrdinal(x.MountPath, args.MountPath) == 0);
                    if (((args.Flags & MountFlags.DryMount) == MountFlags.DryMount) || (mountPoint == null))
                    {
                        var volumeImageId = args.VolumeImageId;

                        var volImage = CoreClient.RecoveryPointsManagement.GetVolumeImageDetails(volumeImageId);
                        // Volumes with a Windows file system are rejected before anything is
                        // attached.
                        if (volImage.FileSystem.IsWindows())
                        {
                            Console.WriteLine(
                                $"Failed to mount volume image. The file system of source volume '{FileSystemTypeConverter.ToFileSystemName(volImage.FileSystem)}' does not compatible with machine's operating system.");
                            return;
                        }

                        // Xfs is refused on CentOS-based amd64 and Btrfs on CentOS 8 based
                        // systems. The negated flags are later passed as canMountXfs and
                        // canMountBtrfs, so nested LVM, RAID or partition volumes of those types
                        // are skipped too.
                        var isCentosBasedAmd64 = CommonMetadataService.GetOSInfo().IsCentosBased() &&
                                                          CommonMetadataService.GetOSArchitecture() == Common.Contracts.Metadata.System.ProcessorArchitecture.amd64;
                        if (volImage.FileSystem == Common.Contracts.Storage.FileSystemType.Xfs &&
                            isCentosBasedAmd64)
                        {
                            Console.WriteLine(
                                $"Failed to mount volume image. The file system of source volume '{FileSystemTypeConverter.ToFileSystemName(volImage.FileSystem)}' does not compatible with machine's operating system.");
                            return;
                        }


                        var cent8BasedOs = CommonMetadataService.GetOSInfo().IsCentos8Based();

                        if (volImage.FileSystem == Common.Contracts.Storage.FileSystemType.Btrfs && cent8BasedOs)
                        {
                            Console.WriteLine(
                                $"Failed to mount volume image. The file system of source volume '{FileSystemTypeConverter.ToFileSystemName(volImage.FileSystem)}' does not compatible with machine's operating system.");
                            return;
                        }

                        // The block-size limit depends on the local OS and the image's file
                        // system, and is handed to the attach call.
                        var maxBlockSize = LinuxUtilities.GetVirtualVolumeMaxBlockSize(CommonMetadataService.GetOSInfo(), volImage.FileSystem);

                        var remoteVolume = AttachRemoteVolume(volumeImageId, serverInfo, args.Flags, null, maxBlockSize);
                        // The attached volume's DisplayName serves as the device path. The
                        // permissions hint is printed for any false result, including a failed
                        // mount.
                        if (!ProcessAttachedDevice(remoteVolume.DisplayName, volImage.DataSourceType, args.MountPath, args.Flags, !isCentosBasedAmd64, !cent8BasedOs))
                        {
                            Console.WriteLine(
                                "Please make sure you have the appropriate permissions.  Are you running with sudo?");
                            return;
                        }
                    }
                    else
                    {
                        // mountPoint is non-null here, because this branch is reached only without
                        // DryMount.
                        Console.WriteLine(
                            $"Unable to mount remote recovery point volume.  Device '{mountPoint.DevicePath}' already mounted to '{mountPoint.MountPath}'.");
                    }
                }
                else
                {
                    Console.WriteLine(
                        $"Unable to mount remote recovery point volume.  Local mount directory '{args.MountPath}' does not exist.");
                }
            }
            else
            {
                Console.WriteLine(
                    "Invalid arguments for mount command.  Please enter valid arguments or type help for more information.");
            }
        }

        /// <summary>
        /// Creates mountPath if needed and mounts the device with arguments built for its file
        /// system type. Returns false, after printing "failed." and logging, if directory creation
        /// or the mount throws.
        /// </summary>
        private bool MountDevice(string devicePath, string mountPath, Common.Contracts.Storage.FileSystemType fsType, bool readonlyFlag = true)
        {
            var mountArgs = LinuxUtilities.GetMountArgs(fsType, readonlyFlag, "", "");
            // If the setting is missing or not a number, the timeout keeps its default.
            int mountTimeout;
            // The setting is re-read on every call and overwrites the shared _mountTimeout field,
            // so a valid value stays in effect for later mounts.
            if (int.TryParse(ConfigurationManager.AppSettings["rollbackMountTimeout"], out mountTimeout)) this._mountTimeout = mountTimeout;

            _logger.Debug("Mounting '{0}' to '{1}' mount arguments '{2}'...", devicePath, mountPath, mountArgs);
            Console.Write($"Mounting '{devicePath}' to '{mountPath}' {(readonlyFlag ? "as readonly... " : "writable... ")}");
            try
            {
                if (!Directory.Exists(mountPath))
                {
                    Directory.CreateDirectory(mountPath);
                }

                LinuxUtilities.MountDevice(devicePath, mountPath, mountArgs, this._mountTimeout);

                Console.WriteLine("success.");
            }
            catch (Exception e)
            {
                Console.WriteLine("failed.");
                _logger.TraceException(e, "Failed to mount '{0}' to '{1}'", devicePath, mountPath);

                return false;
            }

            return true;
        }
    }
}
