/*
 * Prints a table of the network block devices attached to this machine as remote volumes, with the
 * filesystems and mount paths found on each. Both HandleCommand and HandleInteractiveCommand fetch
 * the attached volume names and pass them to DisplayVolumes. DisplayVolumes reads the mount table
 * and LVM metadata once, then matches every mount to a volume in one of four ways: the same device
 * id, a 'p' partition of the device, an LVM logical volume with a physical volume on the device,
 * or a RAID array with a member on the device. RAID metadata is loaded only when the first RAID
 * mount is met.
 */
using Replay.Common.Ioc;
using Replay.Quanevex.Commands;
using Replay.Agent.Client;
using Replay.Common.Constants;
using Replay.Common.Contracts.Exceptions;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Implementation.Win32Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Raid;

namespace Replay.Quanevex.Handlers
{
    public class ListLocalMountsHandler : CommandHandler
    {
        public ListLocalMountsHandler(CommandParser parser) : base(parser)
        {
            // Both constructors mark the handler as not needing server credentials.
            this.RequiresServerCredentials = false;
        }

        public ListLocalMountsHandler(InteractiveStateManager manager) : base(manager)
        {
            this.RequiresServerCredentials = false;
        }

        /// <summary>
        /// An empty list prints a single message and nothing else. Each row is right-aligned into
        /// columns of width 2 (row number), 15 (device) and 25 (filesystems), then a 5-wide blank
        /// gap, then the mount points left-aligned in a width of 36.
        /// </summary>
        public void DisplayVolumes(List<VolumeName> vols)
        {
            if (vols.Count > 0)
            {
                Console.WriteLine("Found {0} attached remote volume(s):", vols.Count);
                Console.WriteLine();
                // The header uses the same format string as the rows so that the columns line up.
                Console.WriteLine(
                    "{0,2}{1,15}{2,25}{3,5}{4,-36}",
                    string.Empty,
                    "Device",
                    "Filesystems",
                    string.Empty,
                    "Mount Points");

                // These are read once for all volumes, and the same mount snapshot is scanned for
                // each volume; a null lvmMetadata turns off the LVM branch below.
                var linuxHardware = this.GetLinuxHardware();
                var mounts = LinuxMountPoint.GetMountPoints();
                var lvmMetadata = this.GetLvmMetadataService().GetMetadata();
                // Stays null until a RAID mount is met. It is fetched again at each later RAID
                // mount for as long as the service keeps returning null.
                RaidMetadata raidMetadata = null;

                for (int i = 0; i < vols.Count; i++)
                {
                    var vol = vols[i];
                    // This device id is compared with each mount's DeviceId for the direct match.
                    var devId = LinuxDeviceId.FromPath(vol.DisplayName);

                    List<string> mountPaths = new List<string>();
                    List<string> fileSystems = new List<string>();
                    // The branches are tried in order and only the first that applies is used, so
                    // a mount matched by device id is never tested again as LVM or RAID.
                    foreach (LinuxMountPoint mp in mounts)
                    {
                        if (mp.DeviceId == devId)
                        {
                            mountPaths.Add(mp.MountPath);
                            // Filesystem types are kept unique, but mount paths are not, so a
                            // device mounted at two paths lists both paths and one type.
                            if (!fileSystems.Contains(mp.MountedFilesystemType))
                            {
                                fileSystems.Add(mp.MountedFilesystemType);
                            }
                        }
                        else if (
                            mp.DevicePath.StartsWith(vol.DisplayName, StringComparison.Ordinal) &&
                            mp.DevicePath.Length > vol.DisplayName.Length &&
                            mp.DevicePath[vol.DisplayName.Length] == 'p')
                        {
                            // Partition match: for volume "/dev/nbd1", a mount of "/dev/nbd1p2"
                            // counts. The character right after the volume name must be 'p', so
                            // "/dev/nbd10" is not taken as part of "/dev/nbd1".
                            mountPaths.Add(mp.MountPath);
                            if (!fileSystems.Contains(mp.MountedFilesystemType))
                            {
                                fileSystems.Add(mp.MountedFilesystemType);
                            }
                        }
                        else if (lvmMetadata != null && LinuxDisk.IsDeviceLvm(mp.DevicePath))
                        {
                            // Finds the volume group whose logical volumes include the mounted
                            // device, compared by exact ordinal path.
                            foreach (PhysicalVolumeGroup vg in lvmMetadata.VolumeGroups)
                            {
                                if (vg.LogicalVolumes.Any(lv => string.CompareOrdinal(lv.DeviceName, mp.DevicePath) == 0))
                                {
                                    // A physical volume belongs to this volume if it is the device
                                    // itself or a 'p' partition of it, e.g. "/dev/nbd0" or
                                    // "/dev/nbd0p3" for "/dev/nbd0".
                                    var vgPvFound = vg.PhysicalVolumes.Any(
                                        pv => pv.Device.StartsWith(vol.DisplayName, StringComparison.Ordinal) &&
                                            (pv.Device.Length == vol.DisplayName.Length ||
                                             (pv.Device.Length > vol.DisplayName.Length && pv.Device[vol.DisplayName.Length] == 'p')));
                                    if (vgPvFound)
                                    {
                                        mountPaths.Add(mp.MountPath);
                                        if (!fileSystems.Contains(mp.MountedFilesystemType))
                                        {
                                            fileSystems.Add(mp.MountedFilesystemType);
                                        }
                                    }
                                    // The search stops at the first group that holds the logical
                                    // volume, whether or not that group sits on this volume.
                                    break;
                                }
                            }
                        }
                        else if (LinuxDisk.IsDeviceRaid(mp.DevicePath))
                        {
                            // The device list is refreshed before the RAID metadata is read.
                            if (raidMetadata == null)
                            {
                                linuxHardware.RefreshDevices();
                                raidMetadata = this.GetRaidMetadataService().GetMetadata();
                            }

                            if (raidMetadata != null)
                            {
                                foreach (var vg in raidMetadata.VolumeGroups)
                                {
                                    // An array matches when the mount is the array device itself
                                    // or a 'p' partition of it, e.g. "/dev/md0" or "/dev/md0p1".
                                    if (string.CompareOrdinal(vg.LogicalVolume.DeviceName, mp.DevicePath) == 0
                                        || mp.DevicePath.StartsWith($"{vg.LogicalVolume.DeviceName}p", StringComparison.Ordinal))
                                    {
                                        var vgPvFound = vg.PhysicalVolumes.Any(
                                            pv => pv.Device.StartsWith(vol.DisplayName, StringComparison.Ordinal) &&
                                                (pv.Device.Length == vol.DisplayName.Length ||
                                                 (pv.Device.Length > vol.DisplayName.Length && pv.Device[vol.DisplayName.Length] == 'p')));
                                        if (vgPvFound)
                                        {
                                            mountPaths.Add(mp.MountPath);
                                            if (!fileSystems.Contains(mp.MountedFilesystemType))
                                            {
                                                fileSystems.Add(mp.MountedFilesystemType);
                                            }
                                        }
                                        // As in the LVM branch, only the first array matching the
                                        // mounted device is considered.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // A volume with no matches still gets a row, with empty filesystem and mount
                    // columns.
                    var joinedMountPaths = string.Empty;
                    if (mountPaths.Count > 0)
                    {
                        joinedMountPaths = string.Join(", ", mountPaths);
                    }

                    var joinedFileSystems = string.Empty;
                    if (fileSystems.Count > 0)
                    {
                        // Filesystems are joined with a bare comma, while mount paths are joined
                        // with a comma and a space.
                        joinedFileSystems = string.Join(",", fileSystems);
                    }

                    // The row number is 1-based, while the list index is 0-based.
                    Console.WriteLine(
                        "{0,2}{1,15}{2,25}{3,5}{4,-36}",
                        i + 1,
                        vol.DisplayName,
                        joinedFileSystems,
                        string.Empty,
                        joinedMountPaths);
                }
            }
            else
            {
                Console.WriteLine("No remote volumes are currently mounted to this machine");
            }
        }

        public override void HandleCommand()
        {
            var vols = this.GetAttachedVolumeNames();
            this.DisplayVolumes(vols);
        }

        public override void HandleInteractiveCommand()
        {
            var vols = this.GetAttachedVolumeNames();
            this.DisplayVolumes(vols);
        }

    }
}
