/*
 * Declares the self-backup operations: start a backup from a TransferRequestSelfBackup, poll
 * progress by volume name, and list backups under a base snapshot directory. Listing works at
 * three levels of detail: all backups, the backups of one volume directory, or one backup picked
 * by epoch. Each operation except ResetConnection has a Task-returning twin with a Start prefix,
 * and every read also has a Cached form that takes a knownETag.
 */
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;

namespace Replay.Agent.Client
{
    public interface ITransferManagementSelfBackupAgentClient
    {
        void ResetConnection();

        /// <summary>
        /// This is the blocking void form despite its Start prefix; StartStartSelfBackup is the
        /// Task-returning twin.
        /// </summary>
        void StartSelfBackup(TransferRequestSelfBackup request);
        System.Threading.Tasks.Task StartStartSelfBackup(TransferRequestSelfBackup request);

        /// <summary>
        /// Progress is looked up by volume name alone, with no backup directory or epoch.
        /// </summary>
        TransferProgressInfoSelfBackup GetVolumeTransferProgress(string volumeName);
        System.Threading.Tasks.Task<TransferProgressInfoSelfBackup> StartGetVolumeTransferProgress(string volumeName);
        CachedResponse<TransferProgressInfoSelfBackup> CachedGetVolumeTransferProgress(string volumeName, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<TransferProgressInfoSelfBackup>> StartCachedGetVolumeTransferProgress(string volumeName, string knownETag);

        VolumeSelfBackupInfoCollection GetAllBackups(string baseSnapshotDirectory);
        System.Threading.Tasks.Task<VolumeSelfBackupInfoCollection> StartGetAllBackups(string baseSnapshotDirectory);
        CachedResponse<VolumeSelfBackupInfoCollection> CachedGetAllBackups(string baseSnapshotDirectory, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<VolumeSelfBackupInfoCollection>> StartCachedGetAllBackups(string baseSnapshotDirectory, string knownETag);

        VolumeSelfBackupInfoCollection GetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName);
        System.Threading.Tasks.Task<VolumeSelfBackupInfoCollection> StartGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName);
        CachedResponse<VolumeSelfBackupInfoCollection> CachedGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<VolumeSelfBackupInfoCollection>> StartCachedGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName, string knownETag);

        /// <summary>
        /// Narrows by base directory, then volume directory name, then an epoch passed as a string,
        /// and returns a single VolumeSelfBackupInfo rather than a collection.
        /// </summary>
        VolumeSelfBackupInfo GetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch);
        System.Threading.Tasks.Task<VolumeSelfBackupInfo> StartGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch);
        CachedResponse<VolumeSelfBackupInfo> CachedGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<VolumeSelfBackupInfo>> StartCachedGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch, string knownETag);
    }
}
