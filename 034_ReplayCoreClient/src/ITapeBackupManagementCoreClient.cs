namespace Replay.Core.Client
{
    using System;
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using WCFClientBase;
    using Replay.Common.Contracts.NetVaultClient;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.Tapes;
    using System.Threading.Tasks;

    /// <summary>
    /// The Tape manager core client.
    /// </summary>
    public interface ITapeBackupManagementCoreClient
    {
        /// <summary>
        /// Resets connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Validates the credentials.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <returns>TRUE, if the credentials are valid.</returns>
        bool ValidateCredentials(NetVaultCredentials credentials);

        /// <summary>
        /// Starts the validate credentials.
        /// </summary>
        /// <returns></returns>
        Task<bool> StartValidateCredentials(NetVaultCredentials credentials);

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void SetConfiguration(TapeBackupConfiguration configuration);

        /// <summary>
        /// Starts the set configuration.
        /// </summary>
        /// <returns></returns>
        Task StartSetConfiguration(TapeBackupConfiguration configuration);

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>Tape Backup configuration, including schedule, active tape, etc.</returns>
        TapeBackupConfiguration GetConfiguration();

        /// <summary>
        /// Starts the get configuration.
        /// </summary>
        /// <returns></returns>
        Task<TapeBackupConfiguration> StartGetConfiguration();

        /// <summary>
        /// Gets a list of virtual devices that exist on the machine.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        ExistingVirtualDeviceCollection GetExistingVirtualDevices();

        /// <summary>
        /// Starts the get existing virtual devices.
        /// </summary>
        /// <returns></returns>
        Task<ExistingVirtualDeviceCollection> StartGetExistingVirtualDevices();

        /// <summary>
        /// Gets the existing virtual devices or returns null if cached data is not modified.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        CachedResponse<ExistingVirtualDeviceCollection> CachedGetExistingVirtualDevices(string knownETag);

        /// <summary>
        /// Starts the cached get existing virtual devices.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<ExistingVirtualDeviceCollection>> StartCachedGetExistingVirtualDevices(string knownETag);

        /// <summary>
        /// Gets a list of existing virtual libraries that exist on the machine.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        ExistingVirtualDeviceCollection GetExistingVirtualTapeLibraries();

        /// <summary>
        /// Starts the get existing virtual tape libraries.
        /// </summary>
        /// <returns></returns>
        Task<ExistingVirtualDeviceCollection> StartGetExistingVirtualTapeLibraries();

        /// <summary>
        /// Gets a list of existing virtual libraries that exist on the machine or returns null if cached data is not modified.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        CachedResponse<ExistingVirtualDeviceCollection> CachedGetExistingVirtualTapeLibraries(string knownETag);

        /// <summary>
        /// Starts the cached get existing virtual tape libraries.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<ExistingVirtualDeviceCollection>> StartCachedGetExistingVirtualTapeLibraries(string knownETag);

        /// <summary>
        /// Gets a list of physical tape devices known by NetVault.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        TapeDeviceCollection GetAvailablePhysicalTapeDrives();

        /// <summary>
        /// Starts the get available physical tape drives.
        /// </summary>

        /// <returns></returns>
        Task<TapeDeviceCollection> StartGetAvailablePhysicalTapeDrives();


        /// <summary>
        /// Gets a list of physical tape devices known by NetVault or returns null if cached data is not modified.
        /// </summary>
        /// <returns>a list of TapeDevices</returns>
        CachedResponse<TapeDeviceCollection> CachedGetAvailablePhysicalTapeDrives(string knownETag);

        /// <summary>
        /// Starts the cached get available physical tape drives.
        /// </summary>

        /// <returns></returns>
        Task<CachedResponse<TapeDeviceCollection>> StartCachedGetAvailablePhysicalTapeDrives(string knownETag);

        /// <summary>
        /// Attempts to create a virtual tape device on the local appliance.
        /// </summary>
        /// <param name="device">The device that does not currently exist.</param>
        void AddTapeDevice(AddTapeDevice device);

        /// <summary>
        /// Starts the add tape device.
        /// </summary>
        /// <returns></returns>
        Task StartAddTapeDevice(AddTapeDevice device);

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <returns>A collection of base tape devices (physical or virtual, and with limited information)</returns>
        TapeDeviceCollection GetDevices();

        /// <summary>
		/// Starts the get devices.
		/// </summary>
		/// <returns></returns>
        Task<TapeDeviceCollection> StartGetDevices();

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <returns>A collection of base tape devices (physical or virtual, and with limited information), or null if cached data is not modified</returns>
        CachedResponse<TapeDeviceCollection> CachedGetDevices(string knownETag);

        /// <summary>
        /// Starts the cached get devices.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TapeDeviceCollection>> StartCachedGetDevices(string knownETag);

        /// <summary>
        /// Launches the backup job
        /// </summary>
        /// <param name="request">Backup request details</param>
        /// <returns>ID of the created job</returns>
        Guid StartBackup(TapeBackupJobRequest request);

        /// <summary>
        /// Starts the start backup.
        /// </summary>
        /// <returns></returns>
        Task<Guid> StartStartBackup(TapeBackupJobRequest request);

        /// <summary>
        /// Launches the restore job
        /// </summary>
        /// <param name="request">Restore request details</param>
        /// <returns>ID of the created job</returns>
        Guid StartRestore(TapeRestoreJobRequest request);

        /// <summary>
        /// Starts the start restore.
        /// </summary>
        /// <returns></returns>
        Task<Guid> StartStartRestore(TapeRestoreJobRequest request);

        /// <summary>
        /// Scans the media in a device
        /// </summary>
        /// <param name="id">The id of the drive to scan</param>
        void Scan(string id);

        /// <summary>
        /// Starts the scan.
        /// </summary>
        /// <returns></returns>
        Task StartScan(string id);

        /// <summary>
        /// Restarts the library for provided Id.
        /// </summary>
        /// <param name="libraryId">The id of the library to restart</param>
        void RestartLibrary(string libraryId);

        /// <summary>
        /// Starts the restart library.
        /// </summary>
        /// <returns></returns>
        Task StartRestartLibrary(string libraryId);

        /// <summary>
        /// Deletes a virtual tape or medium changer from NetVault
        /// </summary>
        /// <param name="id">The id of the device to delete</param>
        void DeleteDevice(string id);

        /// <summary>
        /// Starts the delete device.
        /// </summary>
        /// <returns></returns>
        Task StartDeleteDevice(string id);

        /// <summary>
        /// Attempts to online the the provided drive
        /// </summary>
        /// <param name="driveId">the ID of the drive to online</param>
        void OnlineDrive(string driveId);

        /// <summary>
        /// Starts the online drive.
        /// </summary>
        /// <returns></returns>
        Task StartOnlineDrive(string driveId);

        /// <summary>
        /// Attempts to offline the provided drive
        /// </summary>
        /// <param name="driveId">The ID of the drive to offline</param>
        void OfflineDrive(string driveId);

        /// <summary>
        /// Starts the offline drive.
        /// </summary>
        /// <returns></returns>
        Task StartOfflineDrive(string driveId);

        /// <summary>
        /// Gets available tape snapshots
        /// </summary>
        /// <returns>A collection of the snapshots</returns>
        TapeSnapshotCollection GetSnapshots();

        /// <summary>
        /// Starts the get snapshots.
        /// </summary>
        /// <returns></returns>
        Task<TapeSnapshotCollection> StartGetSnapshots();

        /// <summary>
        /// Gets available tape snapshots or returns null if cached data is not modified
        /// </summary>
        /// <returns>A collection of the snapshots</returns>
        CachedResponse<TapeSnapshotCollection> CachedGetSnapshots(string knownETag);

        /// <summary>
        /// Starts the cached get snapshots.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TapeSnapshotCollection>> StartCachedGetSnapshots(string knownETag);
    }
}
