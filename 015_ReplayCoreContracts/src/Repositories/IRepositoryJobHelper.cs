using System;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Cancels repository jobs, for example before a repository is removed. Jobs matched by the
    /// exclusion predicate are skipped.
    /// </summary>
    public interface IRepositoryJobHelper
    {
        /// <summary>
        /// Cancel all active jobs for the specified repository id that were created before the given timestamp (UtcNow).
        /// </summary>
        void CancelAllActiveRepositoryJobs(Guid repositoryId, System.DateTime createdBeforeTimestamp,
            IJobPredicate excludedJobsPredicate);
    }
}
