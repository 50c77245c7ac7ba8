/*
 * Reads LVM volume groups from the metadata backup directory named in the LVM configuration,
 * parsing each file there into a PhysicalVolumeGroup with the injected builder. If backup is
 * disabled, or its directory is unset or cannot be created by one backup attempt, it raises
 * LvmNotInstalledException. While reading, each group's physical volumes are checked against known
 * LVM devices and the pvs map, and any mismatch triggers a fresh backup after the loop. Each group
 * is then enriched: physical volumes are mapped to disks or partitions from LinuxHardware, and
 * logical volumes get device-mapper names plus the GUID name of a matching partition.
 */
namespace Replay.Agent.Implementation.LVM
{
    using System.Collections.Generic;
    using System.Linq;

    using Replay.Common.Contracts.Lvm;
    using Replay.Common.Implementation.Win32Api;

    /// <summary>
    /// Reads and parses LVM physical volume(PV) metadata from on-disk representation
    /// </summary>
    public class PhysicalVolumeGroupsMetadataReader : IPhysicalVolumeGroupsMetadataReader
    {
        private static readonly Logging.ILogger _logger = Logging.LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IPhysicalVolumeGroupMetadataBuilder _builder;
        private readonly ILvmConfigurationReader _reader;
        private readonly LinuxHardware _linuxHardware;

        #region Constructor

        public PhysicalVolumeGroupsMetadataReader(
            IPhysicalVolumeGroupMetadataBuilder builder,
            ILvmConfigurationReader reader,
            LinuxHardware linuxHardware)
        {
            _builder = builder;
            _reader = reader;
            _linuxHardware = linuxHardware;
        }

        #endregion

        #region IPhysicalVolumeGroupsMetadataReader implementation

        /// <inheritdoc />
        public IList<PhysicalVolumeGroup> GetPhysicalVolumeGroups(
            IDictionary<string, LinuxDeviceId> lvmDeviceIds,
            IDictionary<string, string> lvmPvs)
        {
            var groups = new List<PhysicalVolumeGroup>();

            // Read on each call to learn whether backup is enabled and where the backup files are
            // kept.
            LvmConfiguration configuration = _reader.ReadConfiguration();
            if (!configuration.MetadataBackup)
            {
                throw new LvmNotInstalledException(
                    "Backup of LVM metadata is not enabled in LVM configuration. Agent does not support reading LVM metadata from on-disk representation. Sorry");
            }

            string directoryMetadata = configuration.MetadataBackupDirectory;
            if (string.IsNullOrEmpty(directoryMetadata))
            {
                throw new LvmNotInstalledException(
                    "Backup directory of LVM metadata is not configured. Agent does not support reading LVM metadata from on-disk representation. Sorry");
            }

            // A missing directory gets one backup attempt to create it; if that call fails or the
            // directory is still missing, the method reports LVM as not installed.
            if (!System.IO.Directory.Exists(directoryMetadata))
            {
                try
                {
                    Replay.Common.Implementation.Utilities.LinuxUtilities.BackupLvmConfig();
                }
                catch (System.Exception ex)
                {
                    throw new LvmNotInstalledException(
                    "Failed to backup lvm configuration. Agent does not support reading LVM metadata from on-disk representation. Sorry", ex);
                }

                if (!System.IO.Directory.Exists(directoryMetadata))
                {
                    throw new LvmNotInstalledException(
                        "Backup directory of LVM metadata does not exist. Agent does not support reading LVM metadata from on-disk representation. Sorry");
                }
            }

            // Both flags start true and never return to true, so the first mismatch in any file
            // stops the checks for all later files.
            bool lvmOk = true;
            bool lvmPvsOk = true;
            IDictionary<string, string> lvmPhysicalDevices = _linuxHardware.LvmDevices;

            var directoryInfo = new System.IO.DirectoryInfo(directoryMetadata);
            // Every file in the directory is tried; a file that fails to read, parse or enrich is
            // logged and skipped, and the other groups are kept.
            foreach (System.IO.FileInfo fileInfo in directoryInfo.EnumerateFiles())
            {
                try
                {
                    using (System.IO.FileStream fileStream = fileInfo.OpenRead())
                    {
                        var buffer = new byte[fileStream.Length];
                        fileStream.Read(buffer, 0, buffer.Length);

                        PhysicalVolumeGroup group = _builder.BuildMetadata(buffer);
                        if (lvmOk & lvmPvsOk)
                        {
                            foreach (PhysicalVolume pv in group.PhysicalVolumes)
                            {
                                // A PV fails only when LinuxDisk.IsDeviceLvm rejects its device
                                // and the hardware LVM device map also lacks it.
                                if (!LinuxDisk.IsDeviceLvm(pv.Device)
                                    && !lvmPhysicalDevices.ContainsKey(pv.Device))
                                {
                                    lvmOk = false;
                                    break;
                                }

                                var lvmPvGroup = string.Empty;
                                // The pvs map must list the device under exactly this group name,
                                // compared ordinally; for example, a device listed for vg01 inside
                                // the file for vg00 fails.
                                if (!lvmPvs.TryGetValue(pv.Device, out lvmPvGroup)
                                    || string.CompareOrdinal(lvmPvGroup, group.Name) != 0)
                                {
                                    lvmPvsOk = false;
                                    break;
                                }
                            }
                        }

                        // Enrichment runs even after a failed check, so every group returned still
                        // carries disk mappings.
                        FillGroupWithAdditionalInfo(group, lvmDeviceIds);

                        groups.Add(group);
                    }
                }
                catch (System.Exception ex)
                {
                    _logger.ErrorException(
                        ex,
                        string.Format("Failed to read PV group metadata from '{0}'. Maybe not metadata file?", fileInfo.FullName));
                }
            }

            // A mismatch between the backup files and the live device data triggers a new backup.
            // Exceptions from this call are not caught here, and groups already built from the
            // older files are still returned.
            if (!lvmOk || !lvmPvsOk)
            {
                Replay.Common.Implementation.Utilities.LinuxUtilities.BackupLvmConfig();
            }

            return groups;
        }
        #endregion

        /// <summary>
        /// Changes the group in place: each PV gets its start block, disk number and volume index,
        /// and each LV gets its device names and GUID name.
        /// </summary>
        private void FillGroupWithAdditionalInfo(
            PhysicalVolumeGroup group,
            IDictionary<string, LinuxDeviceId> lvmDeviceIds)
        {
            // Receives the device ID found for each LV in the loop below.
            var lvmDeviceId = new LinuxDeviceId();

            #region Match PV devices with actual disks or partitions

            // Partitions of all disks are flattened once, so the PV and LV lookups can search
            // every disk.
            List<LinuxDisk> disks = _linuxHardware.Disks;
            List<LinuxPartition> allPartitions = disks.SelectMany(d => d.Partitions).ToList();

            foreach (PhysicalVolume pv in group.PhysicalVolumes)
            {
                string physicalDevice = pv.Device;

                // A /dev/mapper/ PV is resolved through its device ID to a whole-disk path,
                // falling back to the symlink target; if neither works, the mapper path is kept
                // for the lookups below.
                if (physicalDevice.StartsWith(
                        "/dev/mapper/",
                        System.StringComparison.Ordinal))
                {
                    #region Find actual physical disk by device ID

                    // For example, /dev/mapper/mpatha gives the key mpatha in lvmDeviceIds.
                    string physicalDeviceShortName = physicalDevice.Substring("/dev/mapper/".Length);
                    LinuxDeviceId physicalDeviceId;
                    if (lvmDeviceIds.TryGetValue(physicalDeviceShortName, out physicalDeviceId))
                    {
                        // SingleOrDefault throws if two disks share the ID; that exception leaves
                        // this method, and the caller logs the file as unreadable.
                        LinuxDisk physicalDisk = disks.SingleOrDefault(d => d.DeviceId == physicalDeviceId);
                        if (physicalDisk != null)
                        {
                            physicalDevice = physicalDisk.DevicePath;
                        }
                        else
                        {
                            var deviceName = Replay.Common.Implementation.Utilities.LinuxUtilities.ReadLinkTarget(physicalDevice);
                            if (string.IsNullOrEmpty(deviceName))
                            {
                                _logger.Warn("Failed to find disk for device '{0}' by id '{1}'", physicalDevice, physicalDeviceId.ToString());
                            }
                            else
                            {
                                physicalDevice = deviceName;
                            }
                        }
                    }

                    #endregion
                }
                else if (physicalDevice.StartsWith("/dev/eql/", System.StringComparison.Ordinal))
                {
                    #region Find actual physical disk via ID

                    // For example, /dev/eql/arr/vol gives arr/vol, which matches the first ID key
                    // that starts with eql and ends with that text.
                    string deviceShortName = physicalDevice.Substring("/dev/eql/".Length); // 'array_name/volume_name'
                    KeyValuePair<string, LinuxDeviceId> deviceId = lvmDeviceIds.FirstOrDefault(
                        id => id.Key.StartsWith("eql", System.StringComparison.Ordinal) && id.Key.EndsWith(deviceShortName, System.StringComparison.Ordinal));
                    // FirstOrDefault on a dictionary returns a default pair with a null key when
                    // nothing matches, and this check catches that case.
                    if (!string.IsNullOrEmpty(deviceId.Key))
                    {
                        // IDs whose Major is zero are skipped, leaving the path unchanged.
                        if (deviceId.Value.Major != 0) // Disk device
                        {
                            LinuxDisk physicalDisk = disks.SingleOrDefault(d => d.DeviceId == deviceId.Value);
                            if (physicalDisk != null)
                            {
                                physicalDevice = physicalDisk.DevicePath;
                            }
                            else
                            {
                                var deviceName = Replay.Common.Implementation.Utilities.LinuxUtilities.ReadLinkTarget(physicalDevice);
                                if (string.IsNullOrEmpty(deviceName))
                                {
                                    _logger.Warn("Failed to find disk for device '{0}' by id '{1}'", physicalDevice, deviceId.ToString());
                                }
                                else
                                {
                                    physicalDevice = deviceName;
                                }
                            }
                        }
                    }

                    #endregion
                }

                // The resolved path is tried first as a partition and then as a whole disk; a
                // whole disk means the PV starts at block 0 with volume index 0.
                LinuxPartition pvPartition = allPartitions.SingleOrDefault(p => p.DevicePath == physicalDevice);
                if (pvPartition != null)
                {
                    pv.DeviceStart = pvPartition.StartBlock;
                    pv.PhysicalDiskNumber = (uint) pvPartition.Disk.DriveNumber;
                    pv.PhysicalDiskVolumeIndex = pvPartition.PartitionNumber;
                }
                else
                {
                    LinuxDisk pvDisk = disks.SingleOrDefault(d => d.DevicePath == physicalDevice);
                    if (pvDisk != null)
                    {
                        pv.DeviceStart = 0;
                        pv.PhysicalDiskNumber = (uint) pvDisk.DriveNumber;
                        pv.PhysicalDiskVolumeIndex = 0;
                    }
                    else
                    {
                        _logger.Warn("Failed to find disk or partition for device '{0}'", physicalDevice);
                    }
                }
            }

            #endregion

            #region Match LV devices with actual partitions

            foreach (LogicalVolume lv in group.LogicalVolumes)
            {
                // Dashes are doubled because the mapper name joins group and volume with a single
                // dash; for example, group vg-data and volume lv_root give vg--data-lv_root and
                // /dev/mapper/vg--data-lv_root.
                string vgName = group.Name.Replace("-", "--");
                string lvName = lv.Name.Replace("-", "--");
                var lvmDeviceName = string.Format("{0}-{1}", vgName, lvName);
                lv.DeviceName = string.Format("{0}{1}-{2}", "/dev/mapper/", vgName, lvName);
                // The alternate name keeps the names as they are, for example
                // /dev/vg-data/lv_root.
                lv.DeviceAltName = string.Format("/dev/{0}/{1}", group.Name, lv.Name);

                LinuxPartition lvPartition = null;
                // The lookup by device ID comes first; when the name has no ID or no partition
                // carries it, matching falls back to device paths.
                if (lvmDeviceIds.TryGetValue(lvmDeviceName, out lvmDeviceId)) // lvm
                {
                    lvPartition = allPartitions.SingleOrDefault(p => p.DeviceId == lvmDeviceId);
                }

                if (lvPartition == null)
                {
                    // The symlink target of the mapper name, or of its -tpool variant when the
                    // first gives nothing, is also accepted as a partition path.
                    string lvDmDeviceName = Replay.Common.Implementation.Utilities.LinuxUtilities.ReadLinkTarget(lv.DeviceName);
                    if (string.IsNullOrEmpty(lvDmDeviceName))
                    {
                        lvDmDeviceName = Replay.Common.Implementation.Utilities.LinuxUtilities.ReadLinkTarget(lv.DeviceName + "-tpool");
                    }

                    lvPartition = allPartitions.SingleOrDefault(p =>
                    {
                        // A mounted partition is compared by its mount's device path, and an
                        // unmounted one by its own path.
                        string partitionDevice = p.MountPoint != null ? p.MountPoint.DevicePath : p.DevicePath;
                        return partitionDevice == lv.DeviceName
                            || (!string.IsNullOrEmpty(lvDmDeviceName) && partitionDevice == lvDmDeviceName);
                    });
                }

                // An LV with no matching partition keeps WindowsGuidName unset; _pmspare names and
                // cache-pool LVs are only traced, and the others are logged as errors.
                if (lvPartition != null)
                {
                    lv.WindowsGuidName = lvPartition.GuidName;
                }
                else // Probably device-mapper
                {
                    if (lvmDeviceName.EndsWith("_pmspare", System.StringComparison.Ordinal))
                    {
                        _logger.Trace("There is no partition for pmspare lvm '{0}'", lvmDeviceName);
                        continue;
                    }

                    if (lv.Segments.Any(s => s.Type == LogicalVolumeSegmentType.CachePool))
                    {
                        _logger.Trace("There is no partition for cache pool lvm '{0}'", lvmDeviceName);
                        continue;
                    }

                    _logger.Error("Failed to find partition for lvm '{0}'", lvmDeviceName);
                }
            }

            #endregion
        }
    }
}
