using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Any job that must run while a repository physically exists.
    /// </summary>
    public interface IRepositoryJob
    {
        /// <summary>
        /// Repository this job needs; the repository must physically exist while the job runs.
        /// </summary>
        Guid RepositoryId { get; }
    }
}
