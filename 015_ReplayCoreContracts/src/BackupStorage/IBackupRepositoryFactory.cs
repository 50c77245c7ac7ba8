/*
 * Builds a backup repository from its configuration and a Guid identifier.
 */
using System;

namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupRepositoryFactory
    {
        IBackupRepository Create(BackupRepositoryConfiguration configuration, Guid id);
    }
}
