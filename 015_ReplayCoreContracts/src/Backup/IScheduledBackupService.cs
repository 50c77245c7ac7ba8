/*
 * A scheduling service over archive configurations. It exposes the current scheduled archives and
 * lets schedules be forced, paused, resumed or deleted as batches of ids.
 * SetLastArchivedRecoveryPointTimestamp records, per schedule id, the timestamp of the last
 * archived recovery point.
 */
using System;

using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Scheduling;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Backup
{
    public interface IScheduledBackupService : ISchedulingService<ScheduledArchiveConfiguration>
    {
        ScheduledArchivesSettings ScheduledBackups { get; }

        void ForceScheduledBackup(
            GuidCollection schedules);

        void PauseScheduledBackup(
            GuidCollection schedules);

        void ResumeScheduledBackup(
            GuidCollection schedules);

        void DeleteScheduledBackup(
            GuidCollection schedules);

        void SetLastArchivedRecoveryPointTimestamp(
            Guid scheduleId,
            DateTime lastArchivedRecoveryPointTimestamp);
    }
}
