/*
 * A repository optimization background job that exposes its request, can be interrupted, and also
 * implements IProlongedAction.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using Replay.Core.Contracts.BackgroundJobs;

    public interface IRepositoryOptimizationJob : IBackgroundJob, IProlongedAction
    {
        RepositoryOptimizationJobRequest Request { get; }

        void Interrupt();
    }
}
