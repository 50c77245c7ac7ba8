using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Api for handling driver operations on Linux
    /// </summary>
    public class DriverApiImplementation
    {
        private readonly LinuxHardware _hardware;
        private readonly IBlockSnap _blksnap;
        private readonly IDriverMetadataManager _metadataManager;

        public DriverApiImplementation(LinuxHardware hardware, IBlockSnap blksnap, IDriverMetadataManager metadataManager)
        {
            _hardware = hardware;
            _blksnap = blksnap;
            _metadataManager = metadataManager;
        }

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Sets epoch number and previous epoch number in offline volume.
        /// </summary>
        /// <param name="mountPoint">mount path of offline volume.</param>
        /// <param name="newEpochNumbers">new epoch numbers.</param>
        public void SetEpochNumbersInOfflineVolume(string mountPoint, EpochNumbers newEpochNumbers)
        {
            // Only the two epoch fields are replaced; the rest of the stored volume information is
            // written back as read.
            VolumeInformation vi = _metadataManager.GetVolumeInformation(mountPoint);
            vi.Epoch = newEpochNumbers.EpochNumber;
            vi.PreviousEpoch = newEpochNumbers.PreviousEpochNumber;
            _metadataManager.WriteVolumeInformation(mountPoint, vi);
        }

        /// <summary>
        /// Gets epoch numbers stored in offline volume.
        /// </summary>
        /// <param name="mountPoint">mount path of offline volume.</param>
        /// <returns>epoch numbers.</returns>
        public EpochNumbers GetEpochNumbersInOfflineVolume(string mountPoint)
        {
            VolumeInformation vi = _metadataManager.GetVolumeInformation(mountPoint);

            return new EpochNumbers {EpochNumber = vi.Epoch, PreviousEpochNumber = vi.PreviousEpoch};
        }

        /// <summary>
        /// Gets flags active for offline volume.
        /// </summary>
        /// <param name="mountPoint">mount path of offline volume.</param>
        /// <returns>driver status flags.</returns>
        public DriverMetadataFlags GetFlagsInOfflineVolume(string mountPoint)
        {
            // Unlike the other offline-volume methods, this one reads clean and enabled state
            // through the partition rather than through the stored volume information.
            LinuxPartition partition = _hardware.GetPartitionForMountPath(mountPoint); 
            DriverMetadataFlags flags = DriverMetadataFlags.None;
            if (_metadataManager.IsClean(partition))
            {
                // CleanShutdown also reports CleanDismount, so a clean volume is always presented with both flags
                // together.
                flags |= DriverMetadataFlags.CleanShutdown | DriverMetadataFlags.CleanDismount;
            }
            if (_metadataManager.IsEnabled(partition))
            {
                flags |= DriverMetadataFlags.VolumeEnabled;
            }
            return flags;
        }

        /// <summary>
        /// Sets flags active for offline volume.
        /// </summary>
        /// <param name="mountPoint">mount path of offline volume.</param>
        /// <param name="flags">flags.</param>
        public void SetFlagsInOfflineVolume(string mountPoint, DriverMetadataFlags flags)
        {
            VolumeInformation vi = _metadataManager.GetVolumeInformation(mountPoint);
            // State is rebuilt from scratch: only Enabled and Clean carry over from the flags, and
            // every other state bit already stored is cleared.
            vi.VolumeState = VolumeStateFlags.None;
            if(flags.HasFlag(DriverMetadataFlags.VolumeEnabled))
                vi.VolumeState |= VolumeStateFlags.Enabled;
            if (flags.HasFlag(DriverMetadataFlags.CleanShutdown))
                vi.VolumeState |= VolumeStateFlags.Clean;
            _metadataManager.WriteVolumeInformation(mountPoint, vi);
        }

        /// <summary>
        /// Sets FOF file clean
        /// </summary>
        /// <param name="mountPoint">File system path where failover file is placed.</param>
        public void SetFailoverFileClean(string mountPoint)
        {
        }

        /// <summary>
        /// Gets version of file system filter driver.
        /// </summary>
        /// <returns>version of file system filter driver.</returns>
        public Version GetFileSystemFilterDriverVersion()
        {
            return new Version(_blksnap.GetBlockSnapVersionNumber());
        }

        /// <summary>
        /// Gets version of volume filter driver.
        /// </summary>
        /// <returns>version of volume filter driver.</returns>
        public Version GetVolumeFilterDriverVersion()
        {
            /* Since were are using blocksnap as a driver for Linux,
             * it doesn't make any sense to return a different version
             * for volume filter driver.
             */
            return GetFileSystemFilterDriverVersion();
        }

        /// <summary>
        /// Returns volume information.
        /// </summary>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>Structure object with volume information.</returns>
        public VolumeInformation QueryVolume(VolumeName volumeName)
        {
            return _metadataManager.GetVolumeInformation(volumeName);
        }

        /// <summary>
        /// Sets the volume information according.
        /// </summary>
        /// <param name="mountPath">The mount path of the volume</param>
        /// <param name="flags">Flags to decide which information has to be set.</param>
        /// <param name="restoredEpoch">The restored epoch.</param>
        /// <param name="epochNumber">The current epoch number.</param>
        /// <param name="previousEpoch">The previous epoch number.</param>
        public void SetVolumeInformation(string mountPath, SetVolumeInformationFlags flags, uint restoredEpoch, uint epochNumber,
            uint previousEpoch)
        {
            VolumeInformation vi = _metadataManager.GetVolumeInformation(mountPath);
            vi = UpdateInformationWithFlags(vi, flags, restoredEpoch, epochNumber, previousEpoch);
            _metadataManager.WriteVolumeInformation(mountPath, vi);
        }

        /// <summary>
        /// Sets the volume information according.
        /// </summary>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="flags">Flags to decide which information has to be set.</param>
        /// <param name="restoredEpoch">The restored epoch.</param>
        /// <param name="epochNumber">The current epoch number.</param>
        /// <param name="previousEpoch">The previous epoch number.</param>
        public void SetVolumeInformation(VolumeName volumeName, SetVolumeInformationFlags flags, uint restoredEpoch, uint epochNumber, uint previousEpoch)
        {
            VolumeInformation vi = _metadataManager.GetVolumeInformation(volumeName);
            vi = UpdateInformationWithFlags(vi, flags, restoredEpoch, epochNumber, previousEpoch);
            _metadataManager.WriteVolumeInformation(volumeName, vi);
        }

        /// <summary>
        /// Sets the volume information according.
        /// </summary>
        /// <param name="partition">The partition information</param>
        /// <param name="flags">Flags to decide which information has to be set.</param>
        /// <param name="restoredEpoch">The restored epoch.</param>
        /// <param name="epochNumber">The current epoch number.</param>
        /// <param name="previousEpoch">The previous epoch number.</param>
        public void SetVolumeInformation(LinuxPartition partition, SetVolumeInformationFlags flags, uint restoredEpoch, uint epochNumber, uint previousEpoch)
        {
            VolumeInformation vi = _metadataManager.GetVolumeInformation(partition);
            vi = UpdateInformationWithFlags(vi, flags, restoredEpoch, epochNumber, previousEpoch);
            _metadataManager.WriteVolumeInformation(partition, vi);
        }

        /// <summary>
        /// Each field changes only when its flag is set, so a caller can pass zeros for values it
        /// does not select. SetDirtyVolume is applied after SetCleanVolume, so a call with both
        /// flags ends with the volume dirty.
        /// </summary>
        private VolumeInformation UpdateInformationWithFlags(VolumeInformation vi, SetVolumeInformationFlags flags, uint restoredEpoch, uint epochNumber, uint previousEpoch)
        {
            if (flags.HasFlag(SetVolumeInformationFlags.SetEpochNumber))
            {
                vi.Epoch = epochNumber;
            }
            if (flags.HasFlag(SetVolumeInformationFlags.SetPreviousEpoch))
            {
                vi.PreviousEpoch = previousEpoch;
            }
            if (flags.HasFlag(SetVolumeInformationFlags.SetRestoredEpoch))
            {
                vi.RestoredEpoch = restoredEpoch;
            }
            if (flags.HasFlag(SetVolumeInformationFlags.SetCleanVolume))
            {
                vi.VolumeState |= VolumeStateFlags.Clean;
            }
            if (flags.HasFlag(SetVolumeInformationFlags.SetDirtyVolume))
            {
                vi.VolumeState &= (~VolumeStateFlags.Clean);
            }
            return vi;
        }

        /// <summary>
        /// Enables change logging on the specified volume.
        /// </summary>
        /// <param name="volumeName">The name of the volume.</param>
        /// <param name="epoch">The current epoch.</param>
        /// <param name="generateNewGuid">True if we need to generate new GUID; False otherwise.</param>
        public void EnableVolumeLogging(VolumeName volumeName, uint epoch, bool generateNewGuid)
        {
            _logger.Trace("Enabling volume logging for '{0}', with epoch '{1}' and generate new guid = '{2}'", volumeName.DisplayName, epoch, generateNewGuid);

            // SetNewGuid is added to the flags here, but UpdateInformationWithFlags does not act
            // on it.
            SetVolumeInformationFlags flags = SetVolumeInformationFlags.SetEpochNumber;
            if (generateNewGuid)
            {
                flags |= SetVolumeInformationFlags.SetNewGuid;
            }
            // Metadata is written before attaching. AttachVolume skips a partition that is already
            // enabled, swap or raw, so for those this only updates the epoch.
            SetVolumeInformation(volumeName, flags, 0, epoch, 0);
            AttachVolume(volumeName);
        }

        /// <summary>
        /// Disable volume logging for a volume
        /// </summary>
        /// <param name="volumeName">Name of the volume</param>
        public void DisableVolumeLogging(VolumeName volumeName)
        {
            _logger.Trace("Disabling volume logging for '{0}'", volumeName.DisplayName);

            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            // Only enabled, non-swap, non-raw partitions are detached, which mirrors the condition
            // AttachVolume uses when attaching.
            if (_metadataManager.IsEnabled(partition) && !partition.IsSwap && !partition.IsRaw)
            {
                // The full device path and the short device path may both have been recorded as
                // attached, so each one is detached and removed from the metadata.
                if (!string.IsNullOrEmpty(partition.DeviceFullPath))
                {
                    DetachVolume(partition.DeviceFullPath);
                }
                DetachVolume(partition.DevicePath);
                // The copy-on-write storage file is removed only after both detaches have been
                // attempted.
                _metadataManager.RemoveCopyOnWriteStorageFile(partition);
            }
        }

        /// <summary>
        /// Sets the shutdown state of the volume to clean.
        /// </summary>
        /// <param name="volumeName">The name of the volume.</param>
        public void SetVolumeShutdownStateClean(VolumeName volumeName)
        {
            _logger.Trace("SetVolumeShutdownStateClean called for volume '{0}'", volumeName.DisplayName);
            SetVolumeInformation(volumeName, SetVolumeInformationFlags.SetCleanVolume, 0, 0, 0);
        }

        /// <summary>
        /// Gets volume log files corresponding to the snapshot volume.
        /// </summary>
        /// <param name="volumeInformation">The volume information containing change logs in metadata.</param>
        /// <param name="volumeName">The volume name</param>
        /// <param name="snapshotVolumeName">The snapshot volume name</param>
        /// <returns>An empty collection.</returns>
        public ICollection<string> GetVolumeLogFiles(VolumeInformation volumeInformation, VolumeName volumeName, VolumeName snapshotVolumeName)
        {
            _logger.Error("GetVolumeLogFiles has been called");
            return new List<string>();
        }

        /// <summary>
        /// Deletes logs matching to that of the volume.
        /// </summary>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="snapshotVolumeName">The snapshot volume name.</param>
        public void DeleteLogs(VolumeName volumeName, VolumeName snapshotVolumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            if (partition == null)
            {
                _logger.Warn("Unable to find partition for volume '{0}'", volumeName);
                return;
            }

            if (partition.SnapshotVolume == null)
            {
                _logger.Warn("Attempted to delete change log for volume '{0}' that is not in a snapshot", volumeName);
                return;
            }

            // Guid names are compared so that a completion meant for another snapshot of the same
            // volume does not finish the current one.
            if (partition.SnapshotVolume.VolumeName.GuidName != snapshotVolumeName.GuidName)
            {
                _logger.Warn("Attempted to delete change log for volume '{0}' and snapshot volume names do not match ({1}, {2})", volumeName, snapshotVolumeName, partition.SnapshotVolume.VolumeName);
                return;
            }

            // Deleting logs here means completing the driver snapshot, since on this platform the
            // change logs are held by the driver.
            CompleteSnapshot(partition.DevicePath);
        }

        /// <summary>
        /// This requests a snapshot to be taken on the indicated volume.
        /// </summary>
        /// <param name="devicePath">The name of the volume.</param>
        /// <param name="isIncremental">True if snapshot is incremental and change logging files need to be preserved</param>
        /// <returns>Device path of the snapshot volume. Null if an error occurs.</returns>
        public string RequestSnapshot(string devicePath, bool isIncremental = false)
        {
            // The cast yields null when the device is not a LinuxPartition, and the next access
            // would then throw.
            var partition = _hardware.GetDeviceForFile(devicePath) as LinuxPartition;

            //Check and detach if any of parent or child for the protected device is attached already.
            //If we don't detach, we end-up in getting a TRACE BUG ON.
            if (!string.IsNullOrEmpty(partition.DeviceFullPath))
            {
                CheckParentAndChildDevicesDetached(partition.DeviceFullPath);
            }
            CheckParentAndChildDevicesDetached(partition.DevicePath);

            //Check if this partition has a snapshot mounted
            if (partition.SnapshotVolume != null && partition.SnapshotVolume.MountPoint != null && !string.IsNullOrEmpty(partition.SnapshotVolume.MountPoint.MountPath))
            {
                // A mounted previous snapshot is unmounted before a new one is requested on the
                // same device.
                LinuxUtilities.UnmountDevice(partition.SnapshotVolume.MountPoint.DevicePath);
            }

            //Even updating metadata file to re-attach for snapshotted devices on reboot
            if (!string.IsNullOrEmpty(partition.DeviceFullPath))
            {
                // Recording the device as attached before the request lets it be re-attached on
                // reboot even if the request fails.
                _metadataManager.AddDeviceAttachedMetadata(partition.DeviceFullPath);
            }
            _metadataManager.AddDeviceAttachedMetadata(partition.DevicePath);

            // The flags sent to the driver say whether bitmap and copy-on-write files still have
            // to be created, which is true when no such file is present yet. An empty string
            // stands for a partition with no mount point.
            return _blksnap.RequestSnapshot(devicePath, partition.MountPoint != null ? partition.MountPoint.DevicePath : "", !_metadataManager.IsBitmapFilePresent(partition), !_metadataManager.IsCopyOnWriteFilePresent(partition), isIncremental);
        }

        /// <summary>
        /// This completes a snapshot of on the volume.
        /// </summary>
        /// <param name="devicePath">The name of the volume.</param>
        public void CompleteSnapshot(string devicePath)
        {
            _blksnap.CompleteSnapshot(devicePath);
        }

        /// <summary>
        /// This cancels the snapshot on the volume.
        /// </summary>
        /// <param name="devicePath">The name of the volume.</param>
        public void CancelSnapshot(string devicePath)
        {
            _blksnap.CancelSnapshot(devicePath);
        }

        /// <summary>
        /// This function queries the change bitmap for the devices to get the list of recently changed blocks.
        /// </summary>
        /// <param name="devicePath">Device path</param>
        /// <param name="sectorSize">Sector size</param>
        /// <param name="totalSectorsInPart">Total sectors in partition</param>
        /// <returns>Instance of the IBitmap type</returns>
        public IBitmap GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart)
        {
            return _blksnap.GetChangedBlocksForSnapshot(devicePath, sectorSize, totalSectorsInPart);
        }

        public BlockSnapDevice GetSnapshotForDevice(string devicePath)
        {
            // Any failure while listing devices is logged and treated as "no snapshot", so callers
            // cannot tell an error apart from an absent device.
            List<BlockSnapDevice> devices = null;

            try
            {
                devices = _blksnap.GetAttachedDevices();
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Failed to get attached devices.");
            }

            if (devices == null)
            {
                return null;
            }

            // SingleOrDefault returns null when no attached device matches, and throws when more
            // than one does.
            return devices.SingleOrDefault(bsd => bsd.VolumeDevice == devicePath);
        }

        /// <summary>
        /// This indicates if devicepath contains an active snapshot
        /// </summary>
        /// <param name="devicePath">The name of the volume.</param>
        /// <returns>Returns true if there is an active snapshot</returns>
        public bool HasSnapshotActive(string devicePath)
        {
            var device = GetSnapshotForDevice(devicePath);

            if(device == null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(device.SnapshotDevice);
        }

        /// <summary>
        /// Before a device is attached or snapshotted, this detaches any related device that was
        /// left attached. RAID and LVM devices are skipped from the check.
        /// </summary>
        private void CheckParentAndChildDevicesDetached(string devicePath)
        {
            //Unfortunately metadata api doesn't give us a good way to check if parent-children devices are attached
            //Get attached devices through our API
            var attachedDevices = _metadataManager.GetAttachedDevicesFromMetadata();

            if (!LinuxDisk.IsDeviceRaid(devicePath) &&
                !LinuxDisk.IsDeviceLvm(devicePath))
            {
                //Check if protected device is parent of any device
                if (_hardware.IsDeviceParent(devicePath))
                {
                    //If this device is a parent of another device, check if it got attached to the blocksnap by a dangling call
                    //Either UDEV or dallatec-helper are responsible for that
                    foreach (var attachedDevice in attachedDevices)
                    {
                        // A child is found by path prefix, for example "/dev/sda1" under
                        // "/dev/sda"; IsDeviceSame excludes the parent itself from that match.
                        if (attachedDevice.StartsWith(devicePath, StringComparison.Ordinal) &&
                            !LinuxHardware.IsDeviceSame(attachedDevice, devicePath))
                        {
                            _logger.Warn("Already attached device '{0}' is a child for protected device '{1}'. So, this device will be detached.", attachedDevice, devicePath);
                            DetachVolume(attachedDevice);
                        }
                    }
                }
                //If no, then check if protected device is child of any parent
                else
                {
                    var parentDevice = _hardware.GetParentDevicePath(devicePath);
                    //If this device is a child of another device, check if it got attached to the blocksnap by a dangling call
                    //Either UDEV or dallatec-helper are responsible for that
                    foreach (var attachedDevice in attachedDevices)
                    {
                        // At most the single parent path is detached here; siblings of the
                        // protected device are not touched.
                        if (string.CompareOrdinal(attachedDevice, parentDevice) == 0)
                        {
                            _logger.Warn("Already attached device '{0}' is a parent for protected device '{1}'. So, this device will be detached.", attachedDevice, devicePath);
                            DetachVolume(attachedDevice);
                        }
                    }
                }
            }
        }

        private void AttachVolume(VolumeName volumeName)
        {
            var partition = _hardware.GetPartitionForVolumeName(volumeName);

            AttachVolume(partition);
        }

        private void AttachVolume(LinuxPartition partition)
        {
            if (!_metadataManager.IsEnabled(partition) && !partition.IsSwap && !partition.IsRaw)
            {
                if (!string.IsNullOrEmpty(partition.DeviceFullPath))
                {
                    CheckParentAndChildDevicesDetached(partition.DeviceFullPath);
                }
                CheckParentAndChildDevicesDetached(partition.DevicePath);

                //Even updating metadata file to re-attach for detached devices on reboot
                if (!string.IsNullOrEmpty(partition.DeviceFullPath))
                {
                    _metadataManager.AddDeviceAttachedMetadata(partition.DeviceFullPath);
                }
                _metadataManager.AddDeviceAttachedMetadata(partition.DevicePath);

                // Bitmap and copy-on-write files are requested only for Linux file systems; for
                // any other file system, all three driver flags are false.
                var isLinux = FileSystemTypeConverter.ToFileSystemType(partition.FileSystem).IsLinux();

                _blksnap.AttachDevice(partition.DevicePath, partition.MountPoint != null ? partition.MountPoint.DevicePath : "", isLinux && !_metadataManager.IsBitmapFilePresent(partition), isLinux && !_metadataManager.IsCopyOnWriteFilePresent(partition), isLinux);
            }
        }

        /// <summary>
        /// The metadata record is removed even when the driver detach fails or the device was never
        /// attached, so the metadata does not keep re-attaching it on reboot.
        /// </summary>
        private void DetachVolume(string devicePath)
        {
            if (_blksnap.IsDeviceAttached(devicePath))
            {
                _logger.Debug("Detaching device '{0}' from blksnap.", devicePath);
                try
                {
                    // Detach failures are ignored so that the metadata cleanup below still runs.
                    _blksnap.DetachDevice(devicePath);
                }
                catch { }
            }
            _metadataManager.RemoveDeviceAttachedMetadata(devicePath);
        }
    }
}
