using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Tracks which repositories have finished maintenance and lets threads block until they do.
    /// Each repository is keyed by its Guid. SetMaintenanceRepositoryStarted and
    /// SetMaintenanceRepositoryFinished drive the per-repository state. The "initialized" and
    /// "expecting" setters cover the DVM and O3E families, and the all-repositories waits depend on
    /// them. DeleteRepositoryMaintenanceEvent must be called when a repository is deleted.
    /// StopWaitingForMaintenanceToFinish releases blocked waiters, and the timed wait throws when
    /// its timeout runs out. Dispose ends the manager, so threads still blocked in a wait should be
    /// released before that.
    /// </summary>
    public interface IRepositoriesMaintenanceManager : IDisposable
    {
        /// <summary>
        /// Raised when a repository's maintenance completes. Handlers may run alongside threads
        /// that are blocked in the Wait methods for the same repository.
        /// </summary>
        event EventHandler<RepositoryMaintainedEventArgs> RepositoryMaintained;

        /// <summary>
        /// Will return true if all repositories were maintained.
        /// </summary>
        bool IsAllRepositoriesMaintained { get; }

        /// <summary>
        /// Will return true if the repository with the specified ID was maintained.
        /// </summary>
        bool IsRepositoryMaintained(Guid repositoryId);

        /// <summary>
        /// Will return true if the repository with the specified ID is being maintained.
        /// </summary>
        bool IsRepositoryMaintaining(Guid repositoryId);

        /// <summary>
        /// Will return true if the agent with the specified ID has repositories that were maintained.
        /// </summary>
        bool IsAgentRepositoryMaintained(Guid agentId);

        /// <summary>
        /// Will block the executing thread until a repository was maintained.
        /// </summary>
        void WaitRepositoryMaintenanceFinished(Guid repositoryId);

        /// <summary>
        /// Will block the executing thread until all agent repositories were maintained.
        /// </summary>
        void WaitAgentRepositoryMaintenanceFinished(Guid agentId);

        /// <summary>
        /// Will block the executing thread until all repositories were maintained.
        /// </summary>
        void WaitForMaintenanceOfAllRepositoriesFinished();

        /// <summary>
        /// Will block the executing thread until all repositories were maintained.
        /// </summary>
        /// <param name="syncTimeout">The maximum amount of time to wait before throwing a "WaitCancelledException".</param>
        void WaitForMaintenanceOfAllRepositoriesFinished(TimeSpan syncTimeout);

        /// <summary>
        /// Stops any threads waiting for the repositories to maintain.
        /// </summary>
        void StopWaitingForMaintenanceToFinish();

        /// <summary>
        /// Get the state of the repository maintenance.
        /// </summary>
        /// <param name="repoId">Repository Guid</param>
        RepositoryMaintenanceState GetRepositoryMaintenanceState(Guid repoId);

        /// <summary>
        /// Remove the repository maintenance event when the repository is deleted.
        /// </summary>
        void DeleteRepositoryMaintenanceEvent(Guid repositoryId);

        /// <summary>
        /// Set the maintenance for the specified repository as finished.
        /// </summary>
        /// <param name="repositoryId">Repository Guid</param>
        void SetMaintenanceRepositoryFinished(Guid repositoryId);

        /// <summary>
        /// Set the maintenance for the specified repository as started.
        /// </summary>
        /// <param name="repositoryId">Repository Guid</param>
        void SetMaintenanceRepositoryStarted(Guid repositoryId);

        /// <summary>
        /// Sets all O3E repositories initialized
        /// </summary>
        void SetAllO3ERepositoriesInitialized();

        /// <summary>
        /// Sets all V2E repositories initialized
        /// </summary>
        void SetAllDvmRepositoriesInitialized();

        /// <summary>
        /// Set Whether there are DVM Repositories
        /// </summary>
        /// <param name="repositoriesPresent">True if there are repositories</param>
        void SetExpectingDvmRepositories(bool repositoriesPresent);

        /// <summary>
        /// Set Whether there are O3E Repositories
        /// </summary>
        /// <param name="repositoriesPresent">True if there are repositories</param>
        void SetExpectingO3ERepositories(bool repositoriesPresent);
    }
}
