/*
 * Client contract for a tape backup server, covering device and library management, virtual device
 * and tape setup, snapshot listing, and backup and restore jobs. Instances come from
 * INetVaultServiceFactory.Create with credentials and are disposable, so the caller owns and
 * disposes each one. RunBackupJob and RunRestoreJob return a Guid, which is the handle passed to
 * GetJobStatus, CancelJob, FinalizeJob and WaitJob.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Replay.Common.Contracts.NetVaultClient
{
    public interface INetVaultService : IDisposable
    {
        IEnumerable<TapeDevice> GetDevices();
        void Ping();
        void Scan(string id);
        void RestartLibrary(string libraryId);
        void SetDriveState(string driveId, bool online);

        IEnumerable<string> GetExistingVirtualDevices();
        void CreateVirtualDevice(CreateVirtualDevice device);
        void OpenVirtualDevice(OpenVirtualDevice device);

        IEnumerable<string> GetExistingVirtualTapeLibraries();
        void CreateVirtualTape(CreateVirtualTape tape);
        void OpenVirtualTape(OpenVirtualTape tape);

        IEnumerable<TapeDevice> GetAvailablePhysicalTapeDrives();
        void AddPhysicalDevice(AddPhysicalTape tape);

        IEnumerable<TapeDevice> GetAvailablePhysicalTapeLibraries();


        IEnumerable<TapeBackup> GetSnapshots();
        TapeBackup GetSnapshot(string id);


        Guid RunBackupJob(string backupPath, string jobName, TargetMedia targetMedia);

        Guid RunRestoreJob(string backupId, string restorePath = null);

        JobStatus GetJobStatus(Guid id);
        void CancelJob(Guid id);
        void FinalizeJob(Guid id);

        void DeleteDevice(string libraryId);

        /// <summary>
        /// onChange and timeout are optional. Omitting timeout passes null, not a zero TimeSpan.
        /// </summary>
        void WaitJob(Guid jobId, CancellationToken token, Action<JobStatus> onChange = null,
            TimeSpan? timeout = null);

        /// <summary>
        /// Creates job definition that allows to backup tape library metadata.
        /// </summary>
        /// <returns>job id</returns>
        long CreateMetadataBackupJobDefinition(string jobName, TargetMedia targetMedia);
    }

    /// <summary>
    /// Creates per-credential service instances. ValidateCredentials checks credentials without
    /// returning a service, so nothing needs disposing.
    /// </summary>
    public interface INetVaultServiceFactory
    {
        INetVaultService Create(NetVaultCredentials credentials);

        bool ValidateCredentials(NetVaultCredentials credentials);
    }
}
