/*
 * Exposes the Linux driver layer to the agent. Every OpenVolume overload ends in the
 * two-volume-name overload, which logs and returns a new DriverVolumeLinux built from the injected
 * hardware, driver API and driver metadata manager. The epoch, flag and failover-file members pass
 * the mount point straight to the driver API. The remaining properties return fixed or
 * assembly-derived values without calling the driver.
 */
using System;
using System.Reflection;
using Replay.Agent.Contracts.Drivers;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Agent.Implementation.Drivers
{
    public class DriversServiceLinux : IDriversService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly LinuxHardware _hardware;
        private readonly IDriverApi _api;
        private readonly IDriverMetadataManager _driverMetadataManager;

        public DriversServiceLinux(LinuxHardware hardware, IDriverApi driverApi, IDriverMetadataManager driverMetadataManager)
        {
            _hardware = hardware;
            _api = driverApi;
            _driverMetadataManager = driverMetadataManager;
        }

        public IDriverVolume OpenVolume(VolumeName volume, VolumeName shadowCopyVolume)
        {
            // Null names are logged as the literal {null} and passed on unchanged, so a missing
            // shadow copy volume is not rejected here.
            _logger.Debug("Opening volume '{0}' with shadowCopyVolume '{1}'", volume != null ? volume.DisplayName : "{null}", shadowCopyVolume != null ? shadowCopyVolume.DisplayName : "{null}");

            return new DriverVolumeLinux(volume, shadowCopyVolume, _hardware, _api, _driverMetadataManager);
        }

        /// <summary>
        /// The storage metadata and the VSS suitability flag are not used; the call routes through
        /// the metadata overload below, which also drops the metadata.
        /// </summary>
        public IDriverVolume OpenVolume(VolumeName volumeName, IStorageMetadata storageMetadata, bool isVolumeSuitableForVss)
        {
            return OpenVolume(volumeName, storageMetadata);
        }

        public void SetEpochNumbers(string mountPoint, EpochNumbers newEpochNumbers)
        {
            _api.SetEpochNumbersInOfflineVolume(mountPoint, newEpochNumbers);
        }

        public EpochNumbers GetEpochNumbers(string mountPoint)
        {
            return _api.GetEpochNumbersInOfflineVolume(mountPoint);
        }

        public DriverMetadataFlags GetFlagsInOfflineVolume(string mountPoint)
        {
            return _api.GetFlagsInOfflineVolume(mountPoint);
        }

        public void SetFlagsInOfflineVolume(string mountPoint, DriverMetadataFlags driverMetadataFlags)
        {
            _api.SetFlagsInOfflineVolume(mountPoint, driverMetadataFlags);
        }

        public void SetFailoverFileClean(string mountPoint)
        {
            _api.SetFailoverFileClean(mountPoint);
        }

        public bool AreDriversLoaded
        {
            // Returns true unconditionally; no driver state is queried.
            get { return true; }
        }

        public Version Version
        {
            // Taken from the assembly running this code, not read from the driver.
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        public uint BytesPerBlock
        {
            get { return Transfer.Constants.RepositorySectorSize; }
        }

        public IDriverVolume OpenVolume(VolumeName volumeName, IStorageMetadata storageMetadata)
        {
            // Opens the volume with no shadow copy volume; without the cast, a bare null would be
            // ambiguous between the VolumeName and IStorageMetadata overloads.
            return OpenVolume(volumeName, (VolumeName)null);
        }

        public IDriverVolume OpenVolume(VolumeName volumeName, VolumeName shadowCopyVolume, IStorageMetadata storageMetadata)
        {
            // The storage metadata is not used.
            return OpenVolume(volumeName, shadowCopyVolume);
        }
    }
}
