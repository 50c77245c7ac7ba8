namespace Replay.Core.Contracts.Tapes {
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.ServiceHost.Contracts.Hosting;
    using Replay.Common.Contracts.NetVaultClient;
    using WCFClientBase;

    /// <summary>
    /// The ITapeBackupManagement interface.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05"), ManagementService("tapeBackup/")]
    public interface ITapeBackupManagement
    {
        /// <summary>
        /// Validate credentials for NetVault service.
        /// </summary>
        /// <param name="credentials">Credentials for NetVault service</param>
        /// <returns>true if credentials are correct, otherwise false if they are wrong</returns>
        [OperationContract, Description("Validates credentials for NetVault service"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "validateCredentials", Method = "POST")]
        bool ValidateCredentials(NetVaultCredentials credentials);

        /// <summary>
        /// Set new configuration parameters for Tape service.
        /// </summary>
        /// <param name="configuration">Configuration parameters for a Tape service</param>
        [OperationContract, Description("Sets new configuration parameters for Tape service"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "setConfiguration", Method = "POST")]
        void SetConfiguration(TapeBackupConfiguration configuration);

        /// <summary>
        /// Get configuration parameters for Tape service.
        /// </summary>
        /// <returns>Configuration parameters for a Tape service</returns>
        [OperationContract, Description("Gets configuration parameters for Tape service"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "getConfiguration", Method = "POST")]
        TapeBackupConfiguration GetConfiguration();

        /// <summary>
        /// Gets existing virtual devices.
        /// </summary>
        /// <returns>Existing virtual devices</returns>
        [OperationContract, Description("Gets existing virtual devices"), FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "existingVirtualDevices")]
        ExistingVirtualDeviceCollection GetExistingVirtualDevices();

        /// <summary>
        /// Gets existing virtual tape libraries.
        /// </summary>
        /// <returns>Existing virtual tape libraries</returns>
        [OperationContract, Description("Gets existing virtual tape libraries"), FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "getExistingVirtualTapeLibraries")]
        ExistingVirtualDeviceCollection GetExistingVirtualTapeLibraries();

        /// <summary>
        /// Gets available physical tape drives.
        /// </summary>
        /// <returns>Available physical tape drives</returns>
        [OperationContract, Description("Gets available physical tape drives"), FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "availablePhysicalTapeDrives")]
        TapeDeviceCollection GetAvailablePhysicalTapeDrives();

        /// <summary>
        /// Adds new tape device.
        /// </summary>
        /// <param name="device">Tape device</param>
        [OperationContract, Description("Adds new tape device"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "addTapeDevice", Method = "POST")]
        void AddTapeDevice(AddTapeDevice device);

        /// <summary>
        /// Gets added tape devices.
        /// </summary>
        /// <returns>Added tape devices</returns>
        [OperationContract, Description("Gets added tape devices"), FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "devices")]
        TapeDeviceCollection GetDevices();

        /// <summary>
        /// Starts a tape backup as a background job and returns its id at once. The call does not
        /// wait for the backup to finish, so callers follow progress through the returned id. The
        /// job is created by ITapeBackupService.StartBackup, which returns the job itself rather
        /// than a Guid.
        /// </summary>
        [OperationContract, Description("Starts tape backup"), FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "backup")]
        Guid StartBackup(TapeBackupJobRequest request);

        /// <summary>
        /// Starts a tape restore as a background job and returns its id without waiting for the
        /// restore to finish. The service-side counterpart, ITapeBackupService.StartRestore,
        /// returns the job object, and this contract exposes only its Guid.
        /// </summary>
        [OperationContract, Description("Starts tape restore"), FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "restore")]
        Guid StartRestore(TapeRestoreJobRequest request);

        /// <summary>
        /// Scan media.
        /// </summary>
        /// <param name="id">Device id</param>
        [OperationContract, Description("Scan media"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "scan/{id}", Method = "POST")]
        void Scan(string id);

        /// <summary>
        /// Restart library.
        /// </summary>
        /// <param name="libraryId">Library id</param>
        [OperationContract, Description("Restart library"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "restartLibrary/{libraryId}", Method = "POST")]
        void RestartLibrary(string libraryId);

        /// <summary>
        /// Delete device.
        /// </summary>
        /// <param name="id">Device id</param>
        [OperationContract, Description("Delete device"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "deleteDevice/{id}", Method = "POST")]
        void DeleteDevice(string id);

        /// <summary>
        /// Online drive.
        /// </summary>
        /// <param name="driveId">Drive id</param>
        [OperationContract, Description("Online drive"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "onlineDrive/{driveId}", Method = "POST")]
        void OnlineDrive(string driveId);

        /// <summary>
        /// Offline drive.
        /// </summary>
        /// <param name="driveId">Drive id</param>
        [OperationContract, Description("Offline drive"), FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "offlineDrive/{driveId}", Method = "POST")]
        void OfflineDrive(string driveId);

        /// <summary>
        /// Unlike the other reads here, which take their route from the operation name, this GET is
        /// routed at "getSnapshots". Clients call that exact path, so renaming the method does not
        /// change the URI.
        /// </summary>
        [OperationContract, Description("Gets the list of existing tape snapshots"), FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "getSnapshots")]
        TapeSnapshotCollection GetSnapshots();
    }
}
