/*
 * Prolonged repository background job for reanimating an O3E Phantom repository, reporting whether
 * in-memory snapshots are valid.
 */
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    public interface IO3EPhantomRepositoryReanimateJob : IBackgroundJob, IProlongedAction, IRepositoryJob
    {
        bool SnapshotsInMemoryValid { get; }
    }
}
