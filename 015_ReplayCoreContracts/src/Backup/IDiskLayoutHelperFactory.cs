/*
 * Produces disk layout helpers for a BackupLocation in three forms: plain, mounted, or retried,
 * and only the retried form takes a cancellation token.
 */
using System.Threading;
using Replay.Core.Contracts.Backup.Locations;

namespace Replay.Core.Contracts.Backup
{
    public interface IDiskLayoutHelperFactory
    {
        IDiskLayoutHelper Create(BackupLocation location);

        IDiskLayoutHelper CreateMounted(BackupLocation location);

        IDiskLayoutHelper CreateRetried(BackupLocation location, CancellationToken cancellationToken);
    }
}
