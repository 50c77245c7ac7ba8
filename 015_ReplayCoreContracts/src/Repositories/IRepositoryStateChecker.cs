using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Repository state checker
    /// </summary>
    public interface IRepositoryStateChecker
    {
        /// <summary>
        /// Checks if repository exists and valid.
        /// </summary>
        /// <param name="repositoryId">Repository id to check.</param>
        /// <exception cref="RepositoryNotFoundException">If repository not found or not initialized.</exception>
        /// <exception cref="InvalidRepositoryException">If repository invalid.</exception>
        void ValidateRepositoryAvailable(Guid repositoryId);
    }
}
