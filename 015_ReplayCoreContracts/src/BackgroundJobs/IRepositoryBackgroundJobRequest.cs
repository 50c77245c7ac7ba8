using System;

namespace Replay.Core.Contracts.BackgroundJobs
{
    /// <summary>
    /// Applies to requests that target one backup repository.
    /// </summary>
    public interface IRepositoryBackgroundJobRequest
    {
        /// <summary>
        /// Backup repository to work with
        /// </summary>
        Guid RepositoryId { get; set; }
    }
}
