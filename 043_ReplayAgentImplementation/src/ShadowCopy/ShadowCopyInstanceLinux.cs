/*
 * Takes one driver-level snapshot set across several Linux volumes and later completes or cancels
 * it. The static TakeSnapshot builds an instance and runs the per-volume loop. For each volume the
 * loop resolves the partition and gets a snapshot device from the driver API, or reuses the device
 * itself for non-Linux file systems. It then records the snapshot against the partition in
 * LinuxHardware. SetBackupResult reverses this per volume, completing or cancelling active
 * snapshots and then removing the partition association.
 */
using System;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Implementation.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Agent.Implementation.ShadowCopy
{
    public class ShadowCopyInstanceLinux : IShadowCopy
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly bool _dropKernelCachesForVfatEnabled;
        private VolumeName[] _volumesToSnap;
        private ShadowCopyType _shadowCopyType;
        private Guid _shadowCopyId;
        private LinuxHardware _hardware;
        private IDriverApi _api;

        public ShadowCopyInstanceLinux(ShadowCopyType type, VolumeName[] volumesToSnap, LinuxHardware hardware, IDriverApi api)
        {
            _volumesToSnap = volumesToSnap;
            _shadowCopyType = type;
            _hardware = hardware;
            this._api = api;
            // Read once per instance from configuration, with true passed as the default.
            _dropKernelCachesForVfatEnabled = ConfigurationUtils.GetBool("enableDropKernelCachesForVfat", true);
        }

        /// <summary>
        /// Releases nothing; snapshots end only through SetBackupResult.
        /// </summary>
        public void Dispose()
        {
        }

        public static IShadowCopy TakeSnapshot(ShadowCopyType shadowCopyType,
            VolumeName[] volumesToSnap,
            LinuxHardware hardware,
            IDriverApi api)
        {
            var sci = new ShadowCopyInstanceLinux(shadowCopyType, volumesToSnap, hardware, api);

            try
            {
                // On failure, volumes snapshotted before the failing one have their snapshots
                // cancelled and their partition associations removed before rethrowing.
                sci.TakeSnapshot(shadowCopyType);
            }
            catch
            {
                //protect leak . be sure to delete shadow
                try
                {
                    // Runs over every requested volume, not only the ones reached. It cancels only
                    // where the driver reports an active snapshot, but removes the partition
                    // association for all volumes. Its own failure is logged, so the caller sees
                    // the original exception, rethrown with its stack intact.
                    sci.SetBackupResult(false);
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Failed to clean up snapshots after a failed snapshot request.");
                }
                sci.Dispose();
                throw;
            }

            return sci;
        }

        private void TakeSnapshot(ShadowCopyType shadowCopyType)
        {
            // Volumes are processed in array order, and the first failure stops the loop;
            // _shadowCopyId stays Guid.Empty unless every volume succeeds.
            _logger.Trace("Started a snapshot on volumes");
            foreach (var v in _volumesToSnap)
            {
                var partitionMetadata = _hardware.GetPartitionForVolumeName(v);

                var mountDevice = partitionMetadata.DevicePath;

                var fs = FileSystemTypeConverter.ToFileSystemType(partitionMetadata.FileSystem);

                // For a Linux file system the driver creates the snapshot, incremental only for
                // Differential requests. For any other file system no driver snapshot is made, and
                // the partition's own device path is used directly as the snapshot device.
                var isPartitionLinux = fs.IsLinux();
                var isIncrementalSnapshot = shadowCopyType == ShadowCopyType.Differential;
                var snapshotDevice = isPartitionLinux ? _api.RequestSnapshot(mountDevice, isIncrementalSnapshot) : mountDevice;

                // This check sits outside the try below, so its exception is not wrapped in the
                // association error.
                if (string.IsNullOrEmpty(snapshotDevice))
                {
                    throw new InvalidOperationException($"Failed to request snapshot for device {mountDevice}");
                }

                // All three conditions must hold: the configuration switch is on, the partition is
                // Vfat, and the OS is reported as CentOS 6 based.
                if (_dropKernelCachesForVfatEnabled
                    && fs == FileSystemType.Vfat
                    && CommonMetadataService.GetOSInfo().IsCentos6Based())
                {
                    LinuxUtilities.DropKernelCaches();
                }

                _logger.Trace("Successfully created snapshot '{0}' for device '{1}'", snapshotDevice, mountDevice);

                try
                {
                    // For non-Linux file systems the driver has no snapshot, so an empty
                    // SnapshotDevice is expected. The returned object is then filled with the
                    // device path, the incremental flag and a clean state. For Linux the query is
                    // repeated once, and the second result is used as is.
                    var snapshot = _api.GetSnapshotForDevice(mountDevice);
                    if (string.IsNullOrEmpty(snapshot.SnapshotDevice))
                    {
                        if (isPartitionLinux)
                        {
                            //workaround for some bug in driver
                            //information about recent snapshot is missing in the first call
                            _logger.Error("Failed to get snapshot for device for the first time.");
                            snapshot = _api.GetSnapshotForDevice(mountDevice);
                        }
                        else
                        {
                            snapshot.SetSnapshotDevice(snapshotDevice);
                            snapshot.SetIncrementalSnap(isIncrementalSnapshot);
                            snapshot.SetDirty(false);
                        }
                    }

                    _logger.Trace("Retrieved snapshot metadata for device '{0}': {1}", mountDevice, snapshot);

                    // Non-Linux partitions pass their sys path and Linux ones pass an empty
                    // string; a null return means the association failed.
                    if (_hardware.SetPartitionSnapshot(snapshot, null, isPartitionLinux ? "" : partitionMetadata.SysPath) == null)
                    {
                        throw new InvalidOperationException(
                            $"Failed to set snapshot device '{snapshot.SnapshotDevice}' for partition '{mountDevice}'.");
                    }
                }
                catch (InvalidOperationException e)
                {
                    // Only InvalidOperationException is wrapped, including the one thrown just
                    // above; other exception types propagate unchanged.
                    throw new InvalidOperationException("Failed to associate snapshot metadata with partition metadata", e);
                }
            }

            _shadowCopyId = Guid.NewGuid();
        }

        /// <summary>
        /// On success each active snapshot is completed, and an exception from CompleteSnapshot
        /// ends the loop. On failure, cancel errors are logged so the remaining volumes are still
        /// cleaned up. In both cases the partition's snapshot association is removed, whether or
        /// not a snapshot was active.
        /// </summary>
        public void SetBackupResult(bool success)
        {
            _logger.Debug("SetBackupResult was called with success = {0}", success);

            foreach (var v in _volumesToSnap)
            {
                var partitionMetadata = _hardware.GetPartitionForVolumeName(v);
                var mountDevice = partitionMetadata.DevicePath;

                if (_api.HasSnapshotActive(mountDevice))
                {
                    _logger.Debug("Active snapshot for volume '{0}' at snapshot device '{1}', calling {2}", 
                        v, 
                        partitionMetadata.SnapshotVolume != null ? partitionMetadata.SnapshotVolume.DevicePath : "null",
                        success ? "CompleteSnapshot" : "CancelSnapShot");

                    if (success)
                    {
                        _api.CompleteSnapshot(mountDevice);
                    }
                    else
                    {
                        try
                        {
                            _api.CancelSnapshot(mountDevice);
                        }
                        catch (Exception e)
                        {
                            _logger.ErrorException(e,
                                "Failed to cancel snapshot {0} for the failed transfer.", mountDevice);
                        }
                    }
                }

                _hardware.RemovePartitionSnapshot(partitionMetadata.DevicePath);
            }
        }

        public VolumeName GetSnapshotVolumeForVolume(VolumeName volumeName)
        {
            // Returns null when LinuxHardware has no snapshot partition recorded for the volume.
            LinuxPartition partition = _hardware.GetSnapshotForVolume(volumeName);
            return partition != null ? partition.VolumeName : null;
        }

        public Guid Id
        {
            get { return _shadowCopyId; }
        }
    }
}
