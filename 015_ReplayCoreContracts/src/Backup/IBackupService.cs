/*
 * Service-side backup operations, configured with ArchiveConfiguration. Starting a backup or a
 * restore returns the IBackgroundJob, while a check returns a Guid. Location verification takes a
 * requestWritePermissions flag, and CleanAndVerifyBackupJobRequest operates on a backup request.
 */
using System;

using Replay.Core.Contracts.Backup.Checks;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Settings;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Backup
{
    public interface IBackupService : IConfigurableService<ArchiveConfiguration>
    {
        void VerifyBackupLocation(BackupLocation location, bool requestWritePermissions);

        IBackgroundJob StartBackup(BackupJobRequest request);

        void CleanAndVerifyBackupJobRequest(BackupJobRequest request);

        IBackgroundJob StartRestore(RestoreJobRequest request);

        void UpdateBackup(string jobId, BackupLocation location);

        void UpdateRestore(string jobId, BackupLocation location);

        Guid StartCheckBackup(
            CheckBackupJobRequest request);
    }
}
