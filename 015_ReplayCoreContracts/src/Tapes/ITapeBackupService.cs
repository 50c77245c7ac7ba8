namespace Replay.Core.Contracts.Tapes {
    using Replay.Core.Contracts.BackgroundJobs;
    using System;
    using System.Collections.Generic;
    using Replay.Common.Contracts.NetVaultClient;

    /// <summary>
    /// Server-side counterpart of ITapeBackupManagement, with the same operations. Device lists
    /// come back as plain enumerables and job starts return IBackgroundJob, so the web layer has to
    /// wrap them into collections and ids.
    /// </summary>
    public interface ITapeBackupService
    {
        /// <summary>
        /// Client for the NetVault service that the tape operations go through.
        /// </summary>
        INetVaultService NetVaultService { get; }

        string MetadataPath { get; }

        string TempPath { get; set; }

        /// <summary>
        /// Upper bound on the size of one tape segment, in megabytes.
        /// </summary>
        int MaxSegmentSizeMB { get; }

        /// <summary>
        /// Snapshots known to the service, exposed as a read-only property. New entries go through
        /// SaveSnapshot.
        /// </summary>
        TapeSnapshotCollection Snapshots { get; }

        bool ValidateCredentials(NetVaultCredentials credentials);

        void SetConfiguration(TapeBackupConfiguration configuration);

        TapeBackupConfiguration GetConfiguration();

        IEnumerable<string> GetExistingVirtualDevices();

        IEnumerable<string> GetExistingVirtualTapeLibraries();

        IEnumerable<TapeDevice> GetAvailablePhysicalTapeDrives();

        void AddTapeDevice(AddTapeDevice device);

        IEnumerable<TapeDevice> GetDevices();

        IBackgroundJob StartBackup(TapeBackupJobRequest request);

        IBackgroundJob StartRestore(TapeRestoreJobRequest request);

        /// <summary>
        /// Make segment name from session id and segment number.
        /// </summary>
        /// <param name="sessionId">Guid of tape session</param>
        /// <param name="segmentNumber">Ordinal number of segment in session</param>
        /// <remarks>We add leading zeros in order to store segments in physical folders in chronological order.</remarks>
        /// <returns>Segment name like this: {Guid of tape session}-{first segment;last segment};{segment number}.bak</returns>
        string MakeSegmentName(Guid sessionId, uint segmentNumber);

        /// <summary>
        /// Lists the backup ids recorded for one tape session.
        /// </summary>
        IEnumerable<string> GetBackupIds(Guid sessionId);

        void SaveSnapshot(TapeSnapshot snapshot);

        void Scan(string id);

        void RestartLibrary(string libraryId);

        void DeleteDevice(string id);

        void OnlineDrive(string driveId);

        void OfflineDrive(string driveId);
    }
}
