namespace Replay.Core.Client
{
    using System;
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using WCFClientBase;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.Replication.SeedDrive;
    using Replay.Core.Contracts.Backup;
    using Replay.Core.Contracts.Backup.Locations;
    using System.Threading.Tasks;

    /// <summary>
    /// Client to seed drive management core service
    /// </summary>
    public interface ISeedDriveManagementCoreClient
    {
        /// <summary>
        /// Resets connection to seed drive management core service.
        /// Manual reset is required after communication exceptions like proplonged server delays, etc.
        /// </summary>
        void ResetConnection();

        #region Agent work

        /// <summary>
        /// Gets outstanding seed drives in core.
        /// </summary>
        SeedDrivesSummaryCollection GetOutstandingSeedDrives();

        /// <summary>
        /// Starts the get outstanding seed drives.
        /// </summary>
        /// <returns></returns>
        Task<SeedDrivesSummaryCollection> StartGetOutstandingSeedDrives();

        /// <summary>
        /// Gets outstanding seed drives in core or returns null result if cached data is not modified.
        /// </summary>
        CachedResponse<SeedDrivesSummaryCollection> CachedGetOutstandingSeedDrives(string knownETag);

        /// <summary>
        /// Starts the cached get outstanding seed drives.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<SeedDrivesSummaryCollection>> StartCachedGetOutstandingSeedDrives(string knownETag);

#endregion // Agent work

        /// <summary>
        /// Launches the process of copying drives to a given backup destination
        /// </summary>
        /// <param name="request">Details of the desired job</param>
        /// <returns>ID of the newly created job</returns>
        Guid StartCopySeedDrive(BackupJobRequest request);

        /// <summary>
        /// Starts the start copy seed drive.
        /// </summary>
        /// <returns></returns>
        Task<Guid> StartStartCopySeedDrive(BackupJobRequest request);

        /// <summary>
        /// Launches the process of consuming drives
        /// </summary>
        /// <param name="request">The details of the desired job</param>
        /// <returns>ID of the newly created job</returns>
        Guid StartConsumeSeedDrive(RestoreJobRequest request);

        /// <summary>
        /// Starts the start consume seed drive.
        /// </summary>
        /// <returns></returns>
        Task<Guid> StartStartConsumeSeedDrive(RestoreJobRequest request);

        /// <summary>
        /// Abandons an outstanding seed drive
        /// </summary>
        /// <param name="seedDriveId">The ID of the seed drive to abandon</param>
        void AbandonOutstandingSeedDrive(string seedDriveId);

        /// <summary>
        /// Starts the abandon outstanding seed drive.
        /// </summary>
        /// <returns></returns>
        Task StartAbandonOutstandingSeedDrive(string seedDriveId);

        /// <summary>
        /// Gets the collection of consumed seed drives for a given agent
        /// </summary>
        /// <param name="agentId">GUID of the agent to use for retrieval</param>
        /// <returns>A collection of consumed seed drives</returns>
        ConsumedSeedDrivesCollection GetConsumedSeedDrives(string agentId);

        /// <summary>
        /// Starts the get consumed seed drives.
        /// </summary>
        /// <returns></returns>
        Task<ConsumedSeedDrivesCollection> StartGetConsumedSeedDrives(string agentId);

        /// <summary>
        /// Gets the collection of consumed seed drives for a given agent
        /// </summary>
        /// <param name="agentId">GUID of the agent to use for retrieval</param>
        /// <returns>A collection of consumed seed drives</returns>
        CachedResponse<ConsumedSeedDrivesCollection> CachedGetConsumedSeedDrives(string agentId, string knownETag);

        /// <summary>
        /// Starts the cached get consumed seed drives.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<ConsumedSeedDrivesCollection>> StartCachedGetConsumedSeedDrives(string agentId, string knownETag);

        #region Manifest Stuff
        /// <summary>
        /// Gets the seed drive manifest.
        /// </summary>
        /// <returns>The seed drive manifest.</returns>
        BackupManifest GetSeedDriveManifest(string coreId, string ignoreArchiveErrors, BackupLocation location);

        /// <summary>
        /// Starts the get seed drive manifest.
        /// </summary>
        /// <returns></returns>
        Task<BackupManifest> StartGetSeedDriveManifest(string coreId, string ignoreArchiveErrors, BackupLocation location);
        #endregion //Manifest Stuff

        #region VerifySeedDriveConsistency

        /// <summary>
        /// Verifies the seed drive consistency.
        /// </summary>
        void VerifySeedDriveConsistency(string timeout, BackupLocation location);

        /// <summary>
        /// Starts the verify seed drive consistency.
        /// </summary>
        /// <returns></returns>
        Task StartVerifySeedDriveConsistency(string timeout, BackupLocation location);
        #endregion //VerifySeedDriveConsistency
    }
}
