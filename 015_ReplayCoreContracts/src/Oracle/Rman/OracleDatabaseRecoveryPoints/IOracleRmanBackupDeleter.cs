/*
 * Holds a set of Rman backups, Count of them, locked for deletion, and deletes them asynchronously
 * with cancellation and progress reporting. One overload reports progress as a ulong and accepts a
 * per-backup error handler. The deleter is disposable.
 */
using System;
using Replay.Common.Contracts;
using System.Threading.Tasks;
using System.Threading;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public interface IOracleRmanBackupDeleter : IDisposable
    {
        int Count { get; }
        Task StartDelete(CancellationToken cancellationToken, ProgressCallback progressCallback, bool ignoreExceptions = false);
        Task StartDelete(CancellationToken cancellationToken, Action<ulong> progressCallback, bool ignoreExceptions = false, Action<Backup.IOracleRmanBackup, Exception> errorHandler = null);
    }
}
