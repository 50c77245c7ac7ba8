/*
 * A thin adapter that implements IDriverApi by forwarding every call to a DriverApiImplementation
 * built from the Linux hardware object, the block-snapshot interface and the driver metadata
 * manager. Offline-volume members take a mount point, live-volume members take a VolumeName, and
 * snapshot members take a device path; all arguments and results pass through unchanged. The only
 * extra behaviour is a trace entry before DisableVolumeLogging and an error-level entry on every
 * GetVolumeLogFiles call.
 */
using Replay.Common.Contracts.Drivers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;
using System;
using System.Collections.Generic;
using Replay.Common.Implementation.Utilities;

namespace Replay.Agent.Implementation.Drivers
{
    public class DriverApi : IDriverApi
    {
        /// <summary>
        /// One logger shared by all instances; only DisableVolumeLogging and GetVolumeLogFiles
        /// write to it.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Receives every call; it is assigned only in the constructor, so all calls on one
        /// DriverApi reach the same implementation.
        /// </summary>
        private DriverApiImplementation _driverImp;
        
        /// <summary>
        /// The three dependencies are handed straight to the implementation; no null checks are
        /// made here, so a missing argument surfaces there.
        /// </summary>
        public DriverApi(LinuxHardware hardware, IBlockSnap blksnap, IDriverMetadataManager metadataManager)
        {
            _driverImp = new DriverApiImplementation(hardware, blksnap, metadataManager);
        }

        #region IDriverApi Members

        public void SetEpochNumbersInOfflineVolume(string mountPoint, EpochNumbers newEpochNumbers)
        {
            _driverImp.SetEpochNumbersInOfflineVolume(mountPoint, newEpochNumbers);
        }

        public EpochNumbers GetEpochNumbersInOfflineVolume(string mountPoint)
        {
            return _driverImp.GetEpochNumbersInOfflineVolume(mountPoint);
        }

        public DriverMetadataFlags GetFlagsInOfflineVolume(string mountPoint)
        {
            return _driverImp.GetFlagsInOfflineVolume(mountPoint);
        }

        public void SetFlagsInOfflineVolume(string mountPoint, DriverMetadataFlags flags)
        {
            _driverImp.SetFlagsInOfflineVolume(mountPoint, flags);
        }

        public void SetFailoverFileClean(string mountPoint)
        {
            _driverImp.SetFailoverFileClean(mountPoint);
        }

        public Version GetFileSystemFilterDriverVersion()
        {
            return _driverImp.GetFileSystemFilterDriverVersion();
        }

        public Version GetVolumeFilterDriverVersion()
        {
            return _driverImp.GetVolumeFilterDriverVersion();
        }

        public VolumeInformation QueryVolume(VolumeName volumeName)
        {
            return _driverImp.QueryVolume(volumeName);
        }

        /// <summary>
        /// The three epoch values are passed in the order restored, current, previous, which
        /// differs from the order of the parameter names in SetEpochNumbersInOfflineVolume's
        /// callers; keep the positions aligned when editing.
        /// </summary>
        public void SetVolumeInformation(VolumeName volumeName, SetVolumeInformationFlags flags, uint restoredEpoch, uint epochNumber, uint previousEpoch)
        {
            _driverImp.SetVolumeInformation(volumeName, flags, restoredEpoch, epochNumber, previousEpoch);
        }

        public void EnableVolumeLogging(VolumeName volumeName, uint epoch, bool generateNewGuid)
        {
            _driverImp.EnableVolumeLogging(volumeName, epoch, generateNewGuid);
        }

        public void DisableVolumeLogging(VolumeName volumeName)
        {
            // Logged before forwarding, so the attempt is recorded even when the implementation
            // throws.
            _logger.Trace("Disabling volume logging for '{0}'", volumeName.DisplayName);
            _driverImp.DisableVolumeLogging(volumeName);
        }

        public void SetVolumeShutdownStateClean(VolumeName volumeName)
        {
            _driverImp.SetVolumeShutdownStateClean(volumeName);
        }

        public ICollection<string> GetVolumeLogFiles(VolumeInformation volumeInformation, VolumeName volumeName, VolumeName snapshotVolumeName)
        {
            // This entry is written at error level on every call, before forwarding, so each use
            // of this method appears in error logs whether or not it succeeds.
            _logger.Error("GetVolumeLogFiles has been called");
            return _driverImp.GetVolumeLogFiles(volumeInformation, volumeName, snapshotVolumeName);
        }

        public void DeleteLogs(VolumeName volumeName, VolumeName snapshotVolumeName)
        {
            _driverImp.DeleteLogs(volumeName, snapshotVolumeName);
        }

        /// <summary>
        /// isIncremental defaults to false, so a caller that omits it requests a full snapshot; the
        /// returned string comes unchanged from the implementation.
        /// </summary>
        public string RequestSnapshot(string devicePath, bool isIncremental = false)
        {
            return _driverImp.RequestSnapshot(devicePath, isIncremental);
        }

        public void CompleteSnapshot(string devicePath)
        {
            _driverImp.CompleteSnapshot(devicePath);
        }

        public void CancelSnapshot(string devicePath)
        {
            _driverImp.CancelSnapshot(devicePath);
        }

        public BlockSnapDevice GetSnapshotForDevice(string devicePath)
        {
            return _driverImp.GetSnapshotForDevice(devicePath);
        }

        /// <summary>
        /// Sector size and total sector count are passed unchanged; the bitmap the implementation
        /// returns is handed back as is.
        /// </summary>
        public IBitmap GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart)
        {
            return _driverImp.GetChangedBlocksForSnapshot(devicePath, sectorSize, totalSectorsInPart);
        }

        public bool HasSnapshotActive(string devicePath)
        {
            return _driverImp.HasSnapshotActive(devicePath);
        }

        #endregion
    }
}
