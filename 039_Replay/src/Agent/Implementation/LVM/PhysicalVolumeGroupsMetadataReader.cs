/*
 * Reads the LVM metadata backup files on this machine and turns each one into a
 * PhysicalVolumeGroup that carries the disk and partition placement of its volumes.
 * GetPhysicalVolumeGroups first checks the LVM configuration and the backup folder, asking
 * LinuxUtilities to write a backup if the folder is missing. It then hands each file's bytes to
 * the injected builder and passes the result to FillGroupWithAdditionalInfo. That method matches
 * physical and logical volumes against the LinuxHardware disk and partition lists and the caller's
 * device-id map. Two flags record whether the backups disagree with the live device lists, and if
 * they do, a fresh backup is requested before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Agent.Implementation.LVM;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Contracts;
using Replay.Logging;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// A concrete implementation of the IPhysicalVolumeGroupsMetadataReader interface.
    /// </summary>
    public class PhysicalVolumeGroupsMetadataReader : IPhysicalVolumeGroupsMetadataReader
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IPhysicalVolumeGroupMetadataBuilder _builder;
        private readonly ILvmConfigurationReader _reader;
        /// <summary>
        /// Supplies the Disks, partitions and LvmDevices that every parsed group is matched
        /// against; each call reads these lists from this one shared instance.
        /// </summary>
        private readonly LinuxHardware _linuxHardware;
        
        public PhysicalVolumeGroupsMetadataReader(
            IPhysicalVolumeGroupMetadataBuilder builder,
            ILvmConfigurationReader reader,
            LinuxHardware linuxHardware)
        {
            _builder = builder;
            _reader = reader;
            _linuxHardware = linuxHardware;
        }
        
        /// <summary>
        /// Returns one group per backup file that parses; a file that fails to read, parse or match
        /// is logged and skipped, so the list can be shorter than the file count or empty.
        /// lvmDeviceIds is keyed by device-mapper short name, and lvmPvs maps a PV device path to
        /// the name of the group it belongs to.
        /// </summary>
        public IList<PhysicalVolumeGroup> GetPhysicalVolumeGroups(IDictionary<string, LinuxDeviceId> lvmDeviceIds, IDictionary<string, string> lvmPvs)
        {
            List<PhysicalVolumeGroup> groups = new List<PhysicalVolumeGroup>();
            LvmConfiguration configuration = _reader.ReadConfiguration();

            // Each of the three checks below ends the call with LvmNotInstalledException before
            // any file is read, so a caller gets either a usable folder or that exception.
            if (!configuration.MetadataBackup)
            {
                throw new LvmNotInstalledException("Backup of LVM metadata is not enabled in LVM configuration. Agent does not support reading LVM metadata from on-disk representation. Sorry");
            }
            string metadataBackupFolder = configuration.MetadataBackupDirectory;
            if (string.IsNullOrEmpty(metadataBackupFolder))
            {
                throw new LvmNotInstalledException("Backup directory of LVM metadata is not configured. Agent does not support reading LVM metadata from on-disk representation. Sorry");
            }
            // A missing folder gets exactly one backup attempt; if the folder still does not exist
            // afterwards, the call fails rather than returning an empty list.
            if (!Directory.Exists(metadataBackupFolder))
            {
                try
                {
                    LinuxUtilities.BackupLvmConfig();
                }
                catch (Exception e)
                {
                    throw new LvmNotInstalledException("Failed to backup lvm configuration. Agent does not support reading LVM metadata from on-disk representation. Sorry", e);
                }

                if (!Directory.Exists(metadataBackupFolder))
                {
                    throw new LvmNotInstalledException("Backup directory of LVM metadata does not exist. Agent does not support reading LVM metadata from on-disk representation. Sorry");
                }
            }

            // Both flags start true and only ever turn false; once either is false, later files
            // skip the consistency check entirely.
            bool reBackupOnExit = true;
            bool reSetPVOnExit = true;
            // Read once before the loop so every file is checked against the same snapshot of LVM
            // devices.
            var lvmDevices = _linuxHardware.LvmDevices;

            DirectoryInfo info = new DirectoryInfo(metadataBackupFolder);
            foreach (FileInfo fileInfo in info.EnumerateFiles())
            {
                try
                {
                    using (FileStream backupStream = fileInfo.OpenRead())
                    {
                        // The buffer is sized from the file length, so the builder receives the
                        // whole backup file as one byte array.
                        byte[] buffer = new byte[backupStream.Length];
                        int bytesRead = backupStream.Read(buffer, 0, buffer.Length);

                        PhysicalVolumeGroup group = _builder.BuildMetadata(buffer);
                        // Consistency is judged per PV of each parsed group; the first mismatch
                        // clears one flag and stops checking that group.
                        if (reBackupOnExit && reSetPVOnExit)
                        {
                            foreach (var pv in group.PhysicalVolumes)
                            {
                                // A PV counts as known if either LinuxDisk.IsDeviceLvm accepts its
                                // path or LvmDevices has it as a key; only when both fail is
                                // reBackupOnExit cleared.
                                if(!LinuxDisk.IsDeviceLvm(pv.Device) && !lvmDevices.ContainsKey(pv.Device))
                                {
                                    reBackupOnExit = false;
                                    break;
                                }
                                string pvName = string.Empty;
                                // Clears reSetPVOnExit when lvmPvs has no entry for the device or
                                // names a different group, compared ordinally and so
                                // case-sensitively; e.g. a PV listed under "vg1" in a backup for
                                // "vg0" clears it.
                                if(!lvmPvs.TryGetValue(pv.Device, out pvName) || string.CompareOrdinal(pvName, group.Name) != 0)
                                {
                                    reSetPVOnExit = false;
                                    break;
                                }
                            }
                        }
                        // Runs inside the same try, so an exception while filling also drops this
                        // group instead of adding a partly filled one.
                        FillGroupWithAdditionalInfo(group, lvmDeviceIds);
                        groups.Add(group);
                    }
                }
                catch (Exception ex)
                {
                    // Ignore all exceptions. Maybe this is not metadata file
                    _logger.ErrorException(ex, $"Failed to read PV group metadata from '{fileInfo.FullName}'. Maybe not metadata file?");
                }
            }

            // Files in metadata backup folder are stale
            // Force update of metadata backups
            if (!reBackupOnExit || !reSetPVOnExit)
            {
                LinuxUtilities.BackupLvmConfig();
            }
            return groups;
        }

        /// <summary>
        /// Fills each PV's disk number, start block and partition index, and each LV's device names
        /// and Windows GUID name. A device path that cannot be matched is logged and left unfilled
        /// rather than raising. SingleOrDefault throws when two disks or partitions match, which
        /// the caller's catch turns into a skipped file.
        /// </summary>
        private void FillGroupWithAdditionalInfo(
            PhysicalVolumeGroup group,
            IDictionary<string, LinuxDeviceId> lvmDeviceIds)
        {
            LinuxDeviceId lvmDeviceId = new LinuxDeviceId();

            var disks = _linuxHardware.Disks;
            // Flattened once so every PV and LV lookup below searches the same list of partitions
            // across all disks.
            var allPartitions = disks.SelectMany((d) => { return d.Partitions; }).ToList();
            //Find physical block device of LVM PVs and fill additional info
            foreach (PhysicalVolume pv in group.PhysicalVolumes)
            {
                string physicalDevice = pv.Device;

                // A /dev/mapper/ PV is resolved to a real block device, first by its device id
                // among Disks, then by following the link; if both fail, the mapper path is kept
                // and the partition lookup below will likely find nothing.
                if (physicalDevice.StartsWith("/dev/mapper/", StringComparison.Ordinal))
                {
                    string physicalDeviceShortName = physicalDevice.Substring("/dev/mapper/".Length);
                    LinuxDeviceId physicalDeviceId;
                    if (lvmDeviceIds.TryGetValue(physicalDeviceShortName, out physicalDeviceId))
                    {
                        // Matching by device id rather than by path lets a mapper name such as
                        // /dev/mapper/mpatha resolve to the disk's own DevicePath.
                        var disk = disks.SingleOrDefault((d) => { return d.DeviceId == physicalDeviceId; });
                        if (disk != null)
                        {
                            physicalDevice = disk.DevicePath;
                        }
                        else
                        {
                            string resolvedDevice = LinuxUtilities.ReadLinkTarget(physicalDevice);
                            if (string.IsNullOrEmpty(resolvedDevice))
                            {
                                _logger.Warn("Failed to find disk for device '{0}' by id '{1}'", physicalDevice, physicalDeviceId.ToString());
                            }
                            else
                            {
                                physicalDevice = resolvedDevice;
                            }
                        }
                    }
                }
                else if (physicalDevice.StartsWith("/dev/eql/", StringComparison.Ordinal))
                {
                    string deviceShortName = physicalDevice.Substring("/dev/eql/".Length);
                    // Keys are matched by an "eql" prefix and a suffix equal to the short name;
                    // FirstOrDefault on the dictionary yields a pair with a null Key when nothing
                    // matches, which the next check catches.
                    var deviceId = lvmDeviceIds.FirstOrDefault((id) => id.Key.StartsWith("eql", StringComparison.Ordinal) && id.Key.EndsWith(deviceShortName, StringComparison.Ordinal));
                    if (!string.IsNullOrEmpty(deviceId.Key))
                    {
                        // 0:0 in device id state that there are no devices
                        if (deviceId.Value.Major != 0)
                        {
                            var disk = disks.SingleOrDefault((d) => { return d.DeviceId == deviceId.Value; });
                            if (disk != null)
                            {
                                physicalDevice = disk.DevicePath;
                            }
                            else
                            {
                                string resolvedDevice = LinuxUtilities.ReadLinkTarget(physicalDevice);
                                if (string.IsNullOrEmpty(resolvedDevice))
                                {
                                    _logger.Warn("Failed to find disk for device '{0}' by id '{1}'", physicalDevice, deviceId.ToString());
                                }
                                else
                                {
                                    physicalDevice = resolvedDevice;
                                }
                            }
                        }
                    }
                }
                // A PV that is a partition gets its start block, the owning disk's drive number
                // and the partition number.
                LinuxPartition partition = allPartitions.SingleOrDefault((p) => { return p.DevicePath == physicalDevice; });
                if (partition != null)
                {
                    pv.DeviceStart = partition.StartBlock;
                    pv.PhysicalDiskNumber = (uint)partition.Disk.DriveNumber;
                    pv.PhysicalDiskVolumeIndex = partition.PartitionNumber;
                }
                else
                {
                    // Falls back to a PV that spans a whole disk, which starts at block 0 and uses
                    // volume index 0.
                    LinuxDisk disk = disks.SingleOrDefault((d) => { return d.DevicePath == physicalDevice; });
                    if (disk != null)
                    {
                        pv.DeviceStart = 0;
                        pv.PhysicalDiskNumber = (uint)disk.DriveNumber;
                        pv.PhysicalDiskVolumeIndex = 0;
                    }
                    else
                    {
                        _logger.Warn("Failed to find disk or partition for device '{0}'", physicalDevice);
                    }
                }
            }
            lvmDeviceId = new LinuxDeviceId();
            foreach (LogicalVolume lv in group.LogicalVolumes)
            {
                // Device-mapper names double each dash inside the group and LV names before
                // joining them with one dash; e.g. group "my-vg" with LV "data" gives
                // "my--vg-data" and /dev/mapper/my--vg-data, while DeviceAltName stays
                // /dev/my-vg/data.
                string vgName = group.Name.Replace("-", "--");
                string lvName = lv.Name.Replace("-", "--");
                string devMapperName = $"{vgName}-{lvName}";
                lv.DeviceName = $"/dev/mapper/{vgName}-{lvName}";
                lv.DeviceAltName = $"/dev/{group.Name}/{lv.Name}";
                LinuxPartition partition = null;
                // The fast path finds the partition by device id; when the name is absent or no
                // partition has that id, the link-following search below runs instead.
                if (lvmDeviceIds.TryGetValue(devMapperName, out lvmDeviceId))
                {
                    partition = allPartitions.SingleOrDefault((p) => { return p.DeviceId == lvmDeviceId; });
                }
                if(partition == null)
                {
                    // If the mapper link cannot be read, the "-tpool" variant of the same name is
                    // tried, so a thin pool's device can still be matched.
                    var lvDmDeviceName = LinuxUtilities.ReadLinkTarget(lv.DeviceName);
                    if (string.IsNullOrEmpty(lvDmDeviceName))
                    {
                        lvDmDeviceName = LinuxUtilities.ReadLinkTarget($"{lv.DeviceName}-tpool");
                    }
                    // A partition matches when its mount point's device path, or its own path if
                    // unmounted, equals the mapper name or the resolved link target.
                    partition = allPartitions.SingleOrDefault((p) => {
                        string partitionPath = p.MountPoint != null ? p.MountPoint.DevicePath : p.DevicePath;
                        return partitionPath == lv.DeviceName || (!string.IsNullOrEmpty(lvDmDeviceName) && partitionPath == lvDmDeviceName); 
                    });
                }

                if (partition != null)
                {
                    lv.WindowsGuidName = partition.GuidName;
                }
                else
                {
                    // pmspare and cache-pool volumes are only traced when no partition is found;
                    // any other unmatched LV is logged as an error, and WindowsGuidName is left
                    // unset in every such case.
                    if (devMapperName.EndsWith("_pmspare", StringComparison.Ordinal))
                    {
                        _logger.Trace("There is no partition for pmspare lvm '{0}'", devMapperName);
                    }
                    else if (lv.Segments.Any((s) => s.Type == LogicalVolumeSegmentType.CachePool))
                    {
                        _logger.Trace("There is no partition for cache pool lvm '{0}'", devMapperName);
                    }
                    else
                    {
                        _logger.Error("Failed to find partition for lvm '{0}'", devMapperName);
                    }
                }
            }
        }
    }
}
