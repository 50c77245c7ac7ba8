namespace Replay.Core.Contracts.BackupStorage
{
    using System;
    using System.Collections.Generic;

    using Replay.Core.Contracts.Backup;

    /// <summary>
    /// Scheduled archives by id.
    /// </summary>
    public interface IScheduledArchivesDictionary : IReadOnlyDictionary<Guid, ScheduledArchiveConfiguration>
    {
    }
}
