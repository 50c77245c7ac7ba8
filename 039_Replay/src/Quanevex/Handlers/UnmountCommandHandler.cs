/*
 * Unmounts everything on a remote volume attached as a network block device, then detaches that
 * volume. PerformUnmount checks that the device is among the attached volumes and calls
 * ProcessUnmountDevice, which works through the device's partitions and then the device itself.
 * LVM members have their volume groups unmounted and deactivated, RAID members have their arrays
 * unmounted and stopped, and other devices are simply unmounted. UnattachVolume runs last, so it
 * is reached only if no unmount threw. The LinuxHardware instance cached at construction holds the
 * disk and partition list, which is refreshed once the partitions have been handled.
 */
using Replay.Common.Ioc;
using Replay.Quanevex.Commands;
using Replay.Agent.Client;
using Replay.Common.Constants;
using Replay.Common.Contracts.Exceptions;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using System;
using System.IO;
using System.Linq;

namespace Replay.Quanevex.Handlers
{
    internal class UnmountCommandHandler : CommandHandler
    {
        /// <summary>
        /// Set in both constructors; its Disks list reflects the last refresh.
        /// </summary>
        private LinuxHardware _linuxHardware;

        public UnmountCommandHandler(CommandParser parser) : base(parser)
        {
            this._linuxHardware = this.GetLinuxHardware();
        }

        public UnmountCommandHandler(InteractiveStateManager manager) : base(manager)
        {
            this._linuxHardware = this.GetLinuxHardware();
        }

        /// <summary>
        /// The partition pass runs only when the device is a known disk with more than one
        /// partition entry. After that, the whole device is checked again, so a disk with no
        /// partition table can still be LVM, RAID or plainly mounted.
        /// </summary>
        private void ProcessUnmountDevice(string devicePath, bool deleteBaseMountPath = false)
        {
            // The next filter drops an entry whose path equals the disk itself, so more than one
            // entry is needed before any real partition remains.
            if (_linuxHardware.Disks.FirstOrDefault(d => string.CompareOrdinal(d.DevicePath, devicePath) == 0) is LinuxDisk nbdDisk &&
                nbdDisk.Partitions.Count() > 1)
            {
                // Zero-size entries are skipped along with the entry for the disk itself.
                foreach (var partition in nbdDisk.Partitions.Where(p => string.CompareOrdinal(p.DevicePath, nbdDisk.DevicePath) != 0 && p.NumberOfBlocks != 0))
                {
                    var devicePartitionName = partition.DevicePath;
                    // The filesystem type picks the path: "LVM2_member" goes to UnmountLvm,
                    // "linux_raid_member" goes to UnmountRaid, and anything else, including a null
                    // result, is treated as a plain mount.
                    FsInfoLinux partitionFsInformation = FileSystemLinux.GetFileSystemInformation(devicePartitionName);

                    if (partitionFsInformation != null && string.CompareOrdinal(partitionFsInformation.FsType, "LVM2_member") == 0)
                    {
                        // Passing true lets UnmountLvm also remove the emptied base directory two
                        // levels up.
                        this.UnmountLvm(devicePartitionName, true);
                        continue;
                    }

                    if (partitionFsInformation != null && string.CompareOrdinal(partitionFsInformation.FsType, "linux_raid_member") == 0)
                    {
                        UnmountRaid(devicePartitionName, true);
                        continue;
                    }

                    // Not a LVM or RAID partition check and unmount
                    LinuxMountPoint devPartitionMountPoint = GetMountPointForDevice(devicePartitionName);
                    if (devPartitionMountPoint != null)
                    {
                        if (UnmountMp(devPartitionMountPoint))
                        {
                            // The mount directory is removed recursively only after a successful
                            // unmount.
                            Directory.Delete(devPartitionMountPoint.MountPath, true);

                            //Remove last string after '/' - to remove the volume id from mountpath
                            if (deleteBaseMountPath)
                            {
                                // For example, "/mnt/rp/abc/1" yields "/mnt/rp/abc", which is
                                // removed only if it is now empty.
                                var volumePath = devPartitionMountPoint.MountPath.Substring(0, devPartitionMountPoint.MountPath.LastIndexOf('/'));
                                if (!string.IsNullOrEmpty(volumePath) && Directory.Exists(volumePath) &&
                                    !Directory.EnumerateFileSystemEntries(volumePath).Any())
                                {
                                    Directory.Delete(volumePath, false);
                                }
                            }
                        }
                    }
                }

                // The rescan uses the bare device name, e.g. "nbd0" from "/dev/nbd0"; the refresh
                // then brings the cached partition list up to date.
                LinuxUtilities.RescanBlockDevice(devicePath.Split('/').Last());
                _linuxHardware.RefreshDevices();
            }

            // This device may not have any partition
            FsInfoLinux fsInformation = FileSystemLinux.GetFileSystemInformation(devicePath);
            if (fsInformation != null && string.CompareOrdinal(fsInformation.FsType, "LVM2_member") == 0)
            {
                UnmountLvm(devicePath);
                return;
            }

            if (fsInformation != null && string.CompareOrdinal(fsInformation.FsType, "linux_raid_member") == 0)
            {
                UnmountRaid(devicePath);
                return;
            }

            // Plain case: this unmounts the device if it is mounted but leaves its mount directory
            // in place; nothing mounted counts as success.
            UnmountDevice(devicePath);
        }

        /// <summary>
        /// Handles each volume group with a physical volume exactly equal to devicePath. For each,
        /// it unmounts all mounted logical volumes and deletes their directories, deactivates the
        /// group, deletes the group's metadata backup file and removes the parent directory of the
        /// last mount. Null metadata does nothing.
        /// </summary>
        private void UnmountLvm(string devicePath, bool deleteBaseMountPath = false)
        {
            var metadata = this.GetLvmMetadataService().GetMetadata();
            if (metadata == null)
                return;

            foreach (PhysicalVolumeGroup vg in metadata.VolumeGroups)
            {
                if (!vg.PhysicalVolumes.Any(pv => string.CompareOrdinal(pv.Device, devicePath) == 0))
                    continue;

                var volumePath = string.Empty;

                foreach (LogicalVolume volume in vg.LogicalVolumes)
                {
                    var devMp = this.GetMountPointForDevice(volume.DeviceName);
                    if (devMp != null)
                    {                       
                        if (UnmountMp(devMp))
                        {
                            //cannot use retrun result of UnmountMp to delete since we may call UnmountLvm recursively
                            Directory.Delete(devMp.MountPath, true);
                            // Only the last unmounted volume's path is kept, and its parent is
                            // what gets deleted below.
                            volumePath = devMp.MountPath; //preserving for futher delete
                        }
                    }
                }

                // Runs even when no logical volume was mounted; the group is deactivated either
                // way.
                LinuxUtilities.ExecuteLvmCommand($"vgchange -a n {vg.Name}");

                //Remove backup of metadata corresponding to the volume group being unmounted
                var backupFileName = metadata.Configuration.MetadataBackupDirectory + "/" + vg.Name;
                if (File.Exists(backupFileName))
                {
                    File.Delete(backupFileName);
                }

                //cannot use retrun result of UnmountMp to delete since we may call UnmountLvm recursively
                if (!string.IsNullOrEmpty(volumePath))
                {
                    //Remove last string after '/' - to remove the volume id from mountpath
                    var volumeBasePath = volumePath.Substring(0, volumePath.LastIndexOf('/'));
                    if (!string.IsNullOrEmpty(volumeBasePath) && Directory.Exists(volumeBasePath))
                    {
                        // Unlike the plain-partition case, this parent directory is deleted
                        // recursively without checking whether it is empty.
                        Directory.Delete(volumeBasePath, true);
                        //delete baseMountPath if it is empty
                        if (deleteBaseMountPath)
                        {
                            // With deleteBaseMountPath two levels are removed, e.g.
                            // "/mnt/rp/vg/lv" removes "/mnt/rp/vg" and then "/mnt/rp" when empty.
                            var volumeRpBasePath = volumeBasePath.Substring(0, volumeBasePath.LastIndexOf('/'));
                            if (!string.IsNullOrEmpty(volumeRpBasePath) && Directory.Exists(volumeRpBasePath) &&
                                !Directory.EnumerateFileSystemEntries(volumeRpBasePath).Any())
                            {
                                Directory.Delete(volumeRpBasePath, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles each RAID array with a member exactly equal to devicePath. It unmounts the
        /// array, or if the array is not mounted, recurses into ProcessUnmountDevice for the
        /// array's own partitions, LVM or RAID. It then detaches the array from the block snapshot
        /// driver if there is one and stops it. The device list is refreshed here through a fresh
        /// GetLinuxHardware call rather than the cached field.
        /// </summary>
        private void UnmountRaid(string devicePath, bool deleteBaseMountPath = false)
        {
            var blockSnapDriver = this.GetBlockSnapDriver();
            this.GetLinuxHardware().RefreshDevices();

            var metadata = this.GetRaidMetadataService().GetMetadata();
            if (metadata == null)
                return;

            foreach (var volumeGroup in metadata.VolumeGroups)
            {
                if (!volumeGroup.PhysicalVolumes.Any(pv => string.CompareOrdinal(pv.Device, devicePath) == 0))
                    continue;

                var volumePath = string.Empty;

                var devMp = this.GetMountPointForDevice(volumeGroup.LogicalVolume.DeviceName);
                if (devMp != null)
                {                       
                    if (UnmountMp(devMp))
                    {
                        //cannot use retrun result of UnmountMp to delete since we may call UnmountRaid recursively
                        Directory.Delete(devMp.MountPath, true);
                        volumePath = devMp.MountPath; //preserving for futher delete
                    }
                }
                else
                {
                    // Recursion with true, because an unmounted array may still carry partitions
                    // or volume groups that are mounted.
                    ProcessUnmountDevice(volumeGroup.LogicalVolume.DeviceName, true);
                }

                if (blockSnapDriver != null)
                {
                    // The detach comes before the array is stopped.
                    blockSnapDriver.DetachDevice(volumeGroup.LogicalVolume.DeviceName);
                }

                string output = String.Empty;
                // The configuration is backed up only when the stop command reports success.
                if (LinuxUtilities.ExecuteRaidCommand($"--stop {volumeGroup.LogicalVolume.DeviceName}", ref output, true))
                {
                    LinuxUtilities.BackupRaidConfig();
                }

                //cannot use retrun result of UnmountMp to delete since we may call UnmountLvm recursively
                if (!string.IsNullOrEmpty(volumePath))
                {
                    // Without deleteBaseMountPath, the parent directory of the array's mount path
                    // is kept.
                    if (deleteBaseMountPath)
                    {
                        //Remove last string after '/' - to remove the volume id from mountpath
                        var volumeBasePath = volumePath.Substring(0, volumePath.LastIndexOf('/'));
                        if (!string.IsNullOrEmpty(volumeBasePath) && Directory.Exists(volumeBasePath))
                        {
                            Directory.Delete(volumeBasePath, true);
                        }
                    }
                }
            }
        }

        private void PerformUnmount(UnmountCommandArguments args)
        {
            // Null means the raw arguments could not be parsed.
            if (args == null)
            {
                Console.WriteLine("Invalid arguments for unmount command.  Please enter valid arguments or type help for more information.");
                return;
            }

            if (!File.Exists(args.DevicePath) || !args.DevicePath.StartsWith("/dev/nbd", StringComparison.Ordinal))
            {
                Console.WriteLine("The network block device '{0}' does not exist or is invalid.", args.DevicePath);
            }

            var volumeNames = this.GetAttachedVolumeNames();
            // The match uses exact, case-sensitive equality between the display name and the given
            // path.
            var attachedVolumeName = volumeNames.FirstOrDefault(mvn => mvn.DisplayName == args.DevicePath);

            if (attachedVolumeName != null)
            {
                // Any exception from UnmountMp propagates out of here, so neither the detach nor
                // the success message happens after a failed unmount.
                ProcessUnmountDevice(args.DevicePath);
                this.UnattachVolume(attachedVolumeName);
                Console.WriteLine("Successfully unmounted remote recovery point volume.");
                return;
            }

            Console.WriteLine(
                "The network block device '{0}' is not currently attached to a remote recovery point volume",
                args.DevicePath);
        }

        public override void HandleCommand()
        {
            // The raw argument string is split on single spaces, so two spaces in a row produce an
            // empty argument.
            var args = UnmountCommandArguments.CreateFromInteractive(this.Parser.CommandArguments.Arguments.Split(new [] {' '}));
            this.PerformUnmount(args);
        }

        public override void HandleInteractiveCommand()
        {
            var args = UnmountCommandArguments.CreateFromInteractive(this.StateManager.CommandParameters);
            this.PerformUnmount(args);
        }

        /// <summary>
        /// Any exception from the dismount is caught and only reported on the console; it is not
        /// thrown to the caller.
        /// </summary>
        private void UnattachVolume(VolumeName volume)
        {
            Console.WriteLine("Unattaching '{0}' from remote recovery point volume", volume.DisplayName);

            var tevoLibWrapper = this.GetTevoLibWrapper();
            try
            {
                tevoLibWrapper.DismountVirtualDiskVolume(volume);
            }
            catch
            {
                Console.WriteLine("Failed to unattach '{0}' from remote recovery point volume.", volume.DisplayName);
            }
        }

        /// <summary>
        /// Finds the mount by device id rather than by path string.
        /// </summary>
        private bool UnmountVolume(VolumeName volume)
        {
            return this.UnmountMp(this.GetMountPointForVolume(volume));
        }

        private bool UnmountDevice(string devicePath)
        {
            return this.UnmountMp(this.GetMountPointForDevice(devicePath));
        }

        /// <summary>
        /// A null mount point means nothing is mounted and returns true. A failed unmount prints a
        /// hint and throws InvalidOperationException, so this method never returns false.
        /// </summary>
        private bool UnmountMp(LinuxMountPoint mp)
        {
            bool unmounted = true;

            if (mp != null)
            {
                Console.Write("Detected '{0}' was mounted to '{1}', unmounting...", mp.DevicePath, mp.MountPath);

                try
                {
                    LinuxUtilities.UnmountDevice(mp.MountPath, false);
                }
                catch
                {
                    unmounted = false;
                }

                if (unmounted)
                {
                    Console.WriteLine("success.");
                }
                else
                {
                    Console.WriteLine("failed.  Please make sure you have the appropriate permissions.  Are you running with sudo?");
                    throw new InvalidOperationException(string.Format("Failed to unmount '{0}' from '{1}'.  Check permissions or unmount manually.", mp.DevicePath, mp.MountPath));
                }
            }

            return unmounted;
        }

        private LinuxMountPoint GetMountPointForVolume(VolumeName volume)
        {
            // The mount table is read again on each call, so it reflects any unmounts done just
            // before.
            var mps = LinuxMountPoint.GetMountPoints();
            var devId = LinuxDeviceId.FromPath(volume.DisplayName);
            return mps.FirstOrDefault(mp => mp.DeviceId == devId);
        }

        private LinuxMountPoint GetMountPointForDevice(string devicePath)
        {
            var mps = LinuxMountPoint.GetMountPoints();
            // Exact string equality; when a device is mounted at several paths, only the first
            // listed is returned.
            return mps.FirstOrDefault(mp => mp.DevicePath == devicePath);
        }
    }
}
