/*
 * Exposes scheduled archives as three dictionaries: all of them, scheduled backups, and scheduled
 * restores.
 */
namespace Replay.Core.Contracts.BackupStorage
{
    public interface IScheduledArchivesProvider
    {
        IScheduledArchivesDictionary AllScheduledArchives
        {
            get;
        }

        IScheduledArchivesDictionary ScheduledBackups
        {
            get;
        }

        IScheduledArchivesDictionary ScheduledRestores
        {
            get;
        }
    }
}
