using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Interface of all logical repositories provider and manipulator.
    /// </summary>
    public interface IRepositoriesStorage : IRepositoriesProvider, IDisposable
    {
        /// <summary>
        /// Add the given repository to this storage.
        /// If there is already a repository with the same name, this operation will fail. Every repository name must be
        /// unique.
        /// </summary>
        /// <exception cref="RepositoryAlreadyExistsException">If the repository cannot be added.</exception>
        void Add(IRepository repository);

        /// <summary>
        /// Delete a repository based on its ID.          
        /// </summary>
        void Delete(Guid repositoryId);

        /// <summary>
        /// Add repositories from enumerable to this storage.
        /// If there is already a repository with the same name, this operation will fail. Every repository name must be
        /// unique. Items added before failing will remain stored even if this operation fails.
        /// </summary>
        /// <exception cref="RepositoryAlreadyExistsException">If one of the repositories cannot be added.</exception>
        void AddRange(IEnumerable<IRepository> repositories);

        /// <summary>
        /// Clear all repositories to empty state in storage with the specified repository types.
        /// The default behavior is to clear ALL repositories.
        /// </summary>
        void Clear(RepositoryType repositoryType = RepositoryType.Dvm | RepositoryType.O3E | RepositoryType.Archive | RepositoryType.Cloud | RepositoryType.O3EPhantom | RepositoryType.Nas);

        /// <summary>
        /// Remove the repository from the storage only, not delete it.
        /// </summary>
        /// <param name="repositoryId">The ID of the repository. </param>
        void Remove(Guid repositoryId);
    }
}
