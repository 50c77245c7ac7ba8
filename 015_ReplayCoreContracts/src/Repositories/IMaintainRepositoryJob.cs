using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Background job that maintains the repository named by RepositoryId and records the resulting
    /// maintenance state.
    /// </summary>
    public interface IMaintainRepositoryJob : IParentBackgroundJob, IRepositoryJob
    {
        /// <summary>
        /// State of the repository maintenance for the specified RepositoryId.
        /// </summary>
        RepositoryMaintenanceState RepositoryMaintenanceState { get; set; }
    }
}
