/*
 * Parent background repository job for creating an O3E Phantom repository, exposing its repository
 * host.
 */
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    public interface IO3EPhantomCreateRepositoryJob : IParentBackgroundJob, IRepositoryJob
    {
        string RepositoryHost { get; }
    }
}
