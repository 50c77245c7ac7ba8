using System;

using Replay.Core.Contracts.Backup;

namespace Replay.Core.Contracts.BackupStorage
{
    /// <summary>
    /// Provides methods for adding and deleting new <see cref="ScheduledArchive"/>.
    /// </summary>
    public interface IScheduledArchivesStorage : IScheduledArchivesProvider
    {
        /// <summary>
        /// Adds the specified scheduled archive.
        /// </summary>
        /// <param name="scheduledArchive">The scheduled archive.</param>
        void Add(ScheduledArchiveConfiguration scheduledArchive);

        /// <summary>
        /// Deletes the specified scheduled archive.
        /// </summary>
        /// <param name="scheduledArchiveId">The scheduled archive identifier.</param>
        void Delete(Guid scheduledArchiveId);
    }
}
