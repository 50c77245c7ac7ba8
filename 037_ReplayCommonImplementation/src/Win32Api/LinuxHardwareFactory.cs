/*
 * Discovers block devices on Linux by walking /sys/block, classifying each entry against the
 * caller's device maps, and building LinuxDisk objects with vendor, model, serial, geometry and
 * partitions. GetDisks turns null inputs into empty ones and runs all discovery behind one static
 * lock. GetDiskList classifies, filters and fills each disk, then asks GetPartitionList for its
 * partitions. Device-mapper partitions whose dm uuid names a disk already found are moved onto
 * that disk instead of being listed on their own. The finished list is sorted, and drive numbers
 * are assigned in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Mono.Unix.Native;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Implementation.Utilities;
using Mono.Unix;
using NativeTypes = Replay.Common.Contracts.Win32Api.NativeTypes;
using ILogger = Replay.Logging.ILogger;
using LoggerFactory = Replay.Logging.LoggerFactory;

namespace Replay.Common.Implementation.Win32Api
{
    public class LinuxHardwareFactory
    {
        /// <summary>
        /// Static, so calls on every instance of this class share it and run discovery one at a
        /// time.
        /// </summary>
        private static object _getDisksLock = new object();
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public LinuxHardwareFactory()
        {
        }

        /// <summary>
        /// Runs discovery with no mount points, empty device maps and an empty mdadm text.
        /// </summary>
        public List<LinuxDisk> GetDisks()
        {
            return GetDisks(new List<LinuxMountPoint>(),
                new Dictionary<string, string>(),
                new Dictionary<string, string>(),
                new Dictionary<string, string>(),
                new Dictionary<string, string>(),
                new Dictionary<string, string>(),
                new Dictionary<string, string>(),
                string.Empty);
        }

        public List<LinuxDisk> GetDisks(List<LinuxMountPoint> mountPoints, 
            Dictionary<string, string> allDevices,
            Dictionary<string, string> swapDevices,
            Dictionary<string, string> lvmDevices,
            Dictionary<string, string> raidDevices,
            Dictionary<string, string> biosRaidDevices,
            Dictionary<string, string> cryptTabDevices,
            string mdadmDetails)
        {
            // Each null collection becomes an empty one, so later lookups need no null checks.
            // mdadmDetails is passed on unchanged, and includeNotMounted is always true here, so
            // GetPartitionList never takes its early return.
            lock (_getDisksLock)
            {
                return GetDiskList(mountPoints ?? new List<LinuxMountPoint>(),
                    allDevices ?? new Dictionary<string, string>(),
                    swapDevices ?? new Dictionary<string, string>(),
                    lvmDevices ?? new Dictionary<string, string>(),
                    raidDevices ?? new Dictionary<string, string>(),
                    biosRaidDevices ?? new Dictionary<string, string>(),
                    cryptTabDevices ?? new Dictionary<string, string>(),
                    mdadmDetails,
                    true);
            }
        }

        /// <summary>
        /// Device-mapper disks get fixed vendor and model text and use their dm uuid as serial.
        /// That serial is what GetDiskList later matches against the suffix of a dm partition's
        /// uuid. Geometry is rebuilt from the existing capacity and sector size, with 63 and 255 as
        /// the last two arguments.
        /// </summary>
        protected void FillLvmDiskFields(LinuxDisk disk)
        {
            disk.Vendor = "LVM";
            disk.Model = "Virtual Disk";
            disk.Serial = SysFs.GetAttributeValue(Path.Combine(disk.SysPath, "dm"), "uuid");
            disk.RecalculateDiskGeometry(disk.Geometry.Capacity, disk.Geometry.BytesPerSector, 63, 255);
        }

        /// <summary>
        /// Same as the LVM fill, but no serial is read, so Serial keeps its earlier value.
        /// </summary>
        protected void FillRaidDiskFields(LinuxDisk disk)
        {
            disk.Vendor = "RAID";
            disk.Model = "Virtual Disk";
            disk.RecalculateDiskGeometry(disk.Geometry.Capacity, disk.Geometry.BytesPerSector, 63, 255);
        }

        /// <summary>
        /// Vendor must be set before Serial, because the serial is generated from the string Vendor
        /// + capacity + device path, for example "XVD" followed by the capacity and "/dev/xvda".
        /// </summary>
        protected void FillXvdDiskFields(LinuxDisk disk)
        {
            disk.Vendor = "XVD";
            disk.Model = "Virtual Disk";
            disk.RecalculateDiskGeometry(disk.Geometry.Capacity, disk.Geometry.BytesPerSector, 12, 0x69); // 0x69 == 105
            disk.Serial = UuidGenerator.GenerateGuid(disk.Vendor + disk.Geometry.Capacity + disk.DevicePath).ToString();
        }

        /// <summary>
        /// Vendor and model come from the sysfs device directory. An empty or missing model falls
        /// back to the identity record's model characters, with padding trimmed. The serial always
        /// comes from the identity record.
        /// </summary>
        protected void FillGeneralDiskFields(LinuxDisk disk)
        {
            disk.Vendor = SysFs.GetAttributeValue(Path.Combine(disk.SysPath, "device"), "vendor");
            disk.Model = SysFs.GetAttributeValue(Path.Combine(disk.SysPath, "device"), "model");
            if (string.IsNullOrEmpty(disk.Model))
            {
                disk.Model = new string(disk.DiskIdentity.model).Trim();
            }
            disk.Serial = new string(disk.DiskIdentity.serialNumber).Trim();
        }

        /// <summary>
        /// Builds the disk list in one pass over /sys/block. Each entry is handled inside its own
        /// try block, so a failure while classifying, reading or partitioning one device is logged
        /// and only that device is dropped.
        /// </summary>
        protected List<LinuxDisk> GetDiskList(List<LinuxMountPoint> mountPoints,
            Dictionary<string, string> allDevices,
            Dictionary<string, string> swapDevices,
            Dictionary<string, string> lvmDevices,
            Dictionary<string, string> raidDevices,
            Dictionary<string, string> biosRaidDevices,
            Dictionary<string, string> cryptTabDevices,
            string mdadmDetails,
            bool includeNotMounted
            )
        {
            UnixDirectoryInfo sysBlockDir = new UnixDirectoryInfo("/sys/block");
            var list = new List<LinuxDisk>();
            foreach (UnixFileSystemInfo entry in sysBlockDir.GetFileSystemEntries())
            {
                try
                {
                    _logger.Trace("Get disk type for '{0}'.", entry.Name);
                    LinuxDisk.DiskType diskType = LinuxDisk.GetDiskType(entry.Name, allDevices, lvmDevices,
                        raidDevices, biosRaidDevices);
                    // Entries that GetDiskType cannot map to a supported type, judged from the
                    // name and the device maps, are skipped before any sysfs reads.
                    if (LinuxDisk.DiskType.Unsupported == diskType)
                    {
                        _logger.Trace(string.Format("Type of disk '{0}' is unsupported. Will skip it", entry.Name));
                        continue;
                    }
                    var disk = new LinuxDisk(diskType);

                    _logger.Trace("UpdateLinuxDiskFromSysFs for '{0}'.", entry.Name);

                    // Populates the name, paths and geometry from the sysfs entry. Later steps
                    // read disk.SysPath and disk.Geometry, so a failed update skips the device.
                    if (!disk.UpdateLinuxDiskFromSysFs(entry))
                    {
                        _logger.Error(string.Format("Failed to update disk '{0}' from sysfs. Will skip it", entry.Name));
                        continue;
                    }
                    // PhysicalRaid bypasses the media check entirely. Other non-fixed media is
                    // only logged, and only removable media is dropped; any other media type still
                    // goes on to be listed.
                    if (disk.Geometry.MediaType != Contracts.Win32Api.NativeTypes.MediaType.FixedMedia
                        && LinuxDisk.DiskType.PhysicalRaid != diskType)
                    {
                        _logger.Info(string.Format("Disk '{0}' is not fixed media. The type of media is '{1}'.", disk.DevicePath, disk.Geometry.MediaType.ToString()));
                    
                        if (disk.Geometry.MediaType == Contracts.Win32Api.NativeTypes.MediaType.RemovableMedia)
                        {
                            continue;
                        }
                    }

                    _logger.Trace("Fill disk fields for '{0}'.", disk.Name);
                    // Chooses how vendor, model and serial are filled. For LvmDisk, RaidDisk and
                    // BiosRaidDisk the kernel name decides: dm-0 style names use the LVM fill, md
                    // names use the RAID fill, and anything else, such as sdb, uses the general
                    // fill.
                    switch (diskType)
                    {
                        case LinuxDisk.DiskType.General:
                        case LinuxDisk.DiskType.Sd:
                        case LinuxDisk.DiskType.FsData:
                            FillGeneralDiskFields(disk);
                            break;
                        case LinuxDisk.DiskType.LvmDisk:
                        case LinuxDisk.DiskType.RaidDisk:
                        case LinuxDisk.DiskType.BiosRaidDisk:
                            if (disk.Name.StartsWith("dm", StringComparison.Ordinal))
                            {
                                FillLvmDiskFields(disk);
                            }
                            else if (disk.Name.StartsWith("md", StringComparison.Ordinal))
                            {
                                FillRaidDiskFields(disk);
                            }
                            else
                            {
                                FillGeneralDiskFields(disk);
                            }
                            break;
                        case LinuxDisk.DiskType.Lvm:
                        case LinuxDisk.DiskType.DmCrypt:
                            FillLvmDiskFields(disk);
                            break;
                        case LinuxDisk.DiskType.Raid:
                            FillRaidDiskFields(disk);
                            break;
                        case LinuxDisk.DiskType.BiosRaid:
                        case LinuxDisk.DiskType.PhysicalRaid:
                            FillRaidDiskFields(disk);
                            break;
                        case LinuxDisk.DiskType.Xvd:
                            FillXvdDiskFields(disk);
                            break;
                    }

                    _logger.Trace("Getting partition list for disk '{0}'\nMout points are '{1}'", disk.DevicePath, string.Join(";",mountPoints.Select(m=>m.MountPath)));
                    // Partitions are computed before the dm regrouping below, which needs to know
                    // that exactly one partition was found.
                    disk.Partitions = GetPartitionList(disk, 
                                                       diskType,
                                                       mountPoints, 
                                                       allDevices, 
                                                       swapDevices, 
                                                       lvmDevices, 
                                                       raidDevices, 
                                                       cryptTabDevices,  
                                                       mdadmDetails, 
                                                       includeNotMounted );

                    _logger.Trace("Get main partition for '{0}'.", disk.Name);
                    // The partition whose device path equals the disk's own, found by ordinal
                    // comparison, is the whole-device entry. Its details are copied onto the disk.
                    LinuxPartition mainPartition = disk.Partitions.FirstOrDefault(p => 0 == string.CompareOrdinal(p.DevicePath, disk.DevicePath));
                    if (mainPartition != null)
                    {
                        _logger.Trace("Update main partition info for '{0}'.", disk.Name);
                        disk.UpdatePartitionInfo(mainPartition);
                    }


                    // A device-mapper entry whose dm uuid reads part<number>-<rest> is a partition
                    // of another disk. Example: uuid "part2-ABC" gives a dash index of 5, which
                    // exceeds the prefix length 4, so "2" is parsed as the partition number and
                    // "ABC" is looked up as a disk serial.
                    if (entry.Name.StartsWith("dm", StringComparison.Ordinal) &&
                        File.Exists(entry.FullName + "/dm/uuid"))
                    {
                        const string partPrefix = "part";
                        string uuid = SysFs.GetAttributeValue(entry.FullName + "/dm", "uuid").Trim();

                        // Applies only when the dm device yielded exactly one partition, which
                        // Single then takes.
                        if (uuid.StartsWith(partPrefix, StringComparison.Ordinal) && 1 == disk.Partitions.Count)
                        {
                            LinuxPartition partition = disk.Partitions.Single();
                            int endOfPartitionNumber = uuid.IndexOf('-');
                            if (endOfPartitionNumber > partPrefix.Length)
                            {
                                string partitionNumberString = uuid.Substring(partPrefix.Length,
                                                                              endOfPartitionNumber - partPrefix.Length);
                                uint partitionNumber = 0;

                                if (uint.TryParse(partitionNumberString, out partitionNumber))
                                {
                                    uuid = uuid.Substring(endOfPartitionNumber + 1);

                                    // Only disks added earlier in this loop can match, so the
                                    // outcome depends on /sys/block enumeration order. With no
                                    // match, the dm device falls through and is listed as its own
                                    // disk.
                                    LinuxDisk linuxDisk = list.FirstOrDefault(d => d.Serial == uuid);
                                    if (linuxDisk != null)
                                    {
                                        _logger.Debug(string.Format("Set disk '{0}' for partition '{1}'.",linuxDisk.Name,partition.Name));
                                        partition.SetDisk(linuxDisk);
                                        partition.PartitionNumber = partitionNumber;

                                        _logger.Debug("Add partition '{1}' to disk '{0}'.", linuxDisk.Name, partition.Name);
                                        linuxDisk.AddPartition(partition);
                                        // The partition now belongs to the matched disk, so the dm
                                        // device itself is not added to the list.
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    _logger.Trace("Partitions list for disk '{0}; {1}; {2}; {3}'\nMout points are \n -{4}",
                        disk.DevicePath, disk.Name, disk.SysPath, disk.DeviceId, string.Join("\n -", disk.Partitions.Select(p => string.Format("Device: {0}::{1}, MountPoint: {2}", p.DevicePath, p.DeviceId, p.MountPoint!=null?p.MountPoint.MountPath:"null"))));
                    _logger.Trace("Swap devices: {0}", string.Join("\n -",swapDevices.Select(i=>i.ToString())));

                    _logger.Trace("Add to list disk '{0}'.", disk.Name);
                    list.Add(disk);
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Discovering disk '{0}' has failed. Will skip it", entry.FullName);
                    continue;
                }
            }

            _logger.Debug("Sort disk list.");
            // Sorting uses the default comparer for LinuxDisk. Drive numbers are then assigned 0,
            // 1, 2 and so on in that order, not in discovery order.
            list.Sort();

            for (int i = 0; i < list.Count; i++)
            {
                list[i].DriveNumber = i;
            }

            _logger.Debug("Return disk list.");
            return list;
        }

        /// <summary>
        /// Returns the disk's partitions: first the whole device, when CreatePartition accepts it,
        /// then each sysfs child directory. The last CreatePartition argument is true for the
        /// whole-device call and false for child entries.
        /// </summary>
        protected List<LinuxPartition> GetPartitionList(LinuxDisk disk,
            LinuxDisk.DiskType diskType,
            List<LinuxMountPoint> mounts,
            Dictionary<string, string> allDevices,
            Dictionary<string, string> swapDevices,
            Dictionary<string, string> lvmDevices,
            Dictionary<string, string> raidDevices,
            Dictionary<string, string> cryptTabDevices,
            string mdadmDetails,
            bool includeNotMounted
            )
        {
            var sysDirectoryInfo = new UnixDirectoryInfo(disk.SysPath);
            var list = new List<LinuxPartition>();
            
            LinuxPartition partition = LinuxPartition.CreatePartition(disk,
                                                                      disk.Name, disk.SysPath,
                                                                      allDevices,
                                                                      swapDevices,
                                                                      lvmDevices,
                                                                      raidDevices,
                                                                      cryptTabDevices,
                                                                      mounts,
                                                                      mdadmDetails,
                                                                      includeNotMounted,
                                                                      true);

            if (partition != null)
            {
                _logger.Trace("The disk '{0}' is the partition, grabbing information and adding to list", disk.Name);
                // The whole-device entry is fixed at partition number 0 and start block 0, which
                // sets it apart from the numbered child partitions.
                partition.PartitionNumber = 0;
                partition.StartBlock = 0;
                list.Add(partition);

                // When not-mounted devices are excluded, an ordinary disk that is itself a
                // partition returns just that entry. LVM, RAID, BIOS RAID, physical RAID and
                // dm-crypt devices go on to scan their children.
                if (!includeNotMounted &&
                    diskType != LinuxDisk.DiskType.Lvm &&
                    diskType != LinuxDisk.DiskType.Raid &&
                    diskType != LinuxDisk.DiskType.BiosRaid &&
                    diskType != LinuxDisk.DiskType.PhysicalRaid && 
                    diskType != LinuxDisk.DiskType.DmCrypt)
                {
                    return list;
                }
            }

            // Candidate children are sysfs entries matched by the disk name followed by ".*", such
            // as sda1 under sda. Only directories are treated as partitions, and CreatePartition
            // may still reject one by returning null.
            foreach (UnixFileSystemInfo entry in sysDirectoryInfo.GetFileSystemEntries(disk.Name + ".*"))
            {
                _logger.Trace("Entry name: {0}, fullname: {1} isDirectory: {2}, mounts: {3}", entry.Name, entry.FullName, entry.IsDirectory, string.Join("; ",mounts.Select(((m) => string.Format("path: '{0}' deviceId: '{1}'", m.MountPath, m.DeviceId)))));
                if (true == entry.IsDirectory)
                {
                    partition = LinuxPartition.CreatePartition(disk,
                        entry.Name, entry.FullName, 
                        allDevices, 
                        swapDevices,
                        lvmDevices,
                        raidDevices,
                        cryptTabDevices,
                        mounts,
                        mdadmDetails, 
                        includeNotMounted, 
                        false);

                    if (partition != null)
                    {
                        // Child partitions take their number from PopulatePartitionNumber, unlike
                        // the whole-device entry, which is fixed at 0.
                        partition.PopulatePartitionNumber();
                        list.Add(partition);
                    }
                    else
                    {
                        _logger.Trace("No partition was detected for disk '{0}'", disk.Name);
                    }
                }
                else
                {
                    _logger.Trace("The file system '{0}' is not a directory when enumerating partitions for disk '{1}'", entry.FullName, disk.Name);
                }
            }

            return list;
        }
    }
}
