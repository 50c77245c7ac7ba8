using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.BackgroundJobs
{
    /// <summary>
    /// In-memory job store. It is IDisposable, so the owner must dispose it.
    /// </summary>
    public interface IBackgroundJobsProvider : IDisposable
    {
        /// <summary>
        /// Gets the pool of completed jobs and pushes them to Database
        /// </summary>
        ICollection<BackgroundJobInfo> CompletedJobsInfo { get; }

        /// <summary>
        /// Gets all jobs from memory
        /// </summary>
        ICollection<BackgroundJobInfo> AllJobsInfo { get; }

        /// <summary>
        /// Gets the running jobs.
        /// </summary>
        /// <value>The running jobs.</value>
        ICollection<IBackgroundJob> RunningJobs { get; }

        /// <summary>
        /// Retrieves the currently active jobs.
        /// </summary>
        /// <value>The currently active jobs.</value>
        ICollection<IBackgroundJob> ActiveJobs { get; }

        /// <summary>
        /// Get all jobs that are persisted only in memory and not to database
        /// </summary>
        ICollection<BackgroundJobInfo> AllNotPersistedToDatabaseJobsInfo { get; }

        /// <summary>
        /// Retrieves the specified background job (or null if one is not found).
        /// </summary>
        /// <param name="id">The identifier.</param>
        IBackgroundJob FindActiveById(Guid id);

        /// <summary>
        /// Retrieves the specified background job info (or null if one is not found).
        /// </summary>
        /// <param name="id">caller JobId.</param>
        /// <param name="considerChildJobs">
        /// Needs to be set to true to look for child jobs with the specified id as well.
        /// If true and no actual job was found then job info with zero timestamp is returned.
        /// </param>
        BackgroundJobInfo FindInfoById(Guid id, bool considerChildJobs = false);

        /// <summary>
        /// Retrieves the currently active jobs.
        /// </summary>
        /// <typeparam name="T">type of background job</typeparam>
        /// <value>The currently active jobs.</value>
        ICollection<T> GetActiveJobs<T>() where T : class, IBackgroundJob;

        /// <summary>
        /// Retrieves the specified background job info from DB (or null if one is not found).
        /// </summary>
        BackgroundJobInfo GetInfoById(Guid jobId, bool considerChildJobs = default(bool));

        /// <summary>
        /// Gets the specified currently running background job for specified agent.
        /// </summary>
        IEnumerable<T> GetRunningJobs<T>(Guid? agentId=null) where T : class, IBackgroundJob;
    }
}
