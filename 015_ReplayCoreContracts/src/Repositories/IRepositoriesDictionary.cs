using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Read-only dictionary of repositories.
    /// As all repos have unique names, implementations must also allow indexing by repository name, as a non-internal feature.
    /// </summary>
    /// <typeparam name="TRepository">Type of repositories the dictionary provides.</typeparam>
    public interface IRepositoriesDictionary<TRepository> : IReadOnlyDictionary<Guid, TRepository> where TRepository : IRepository
    {
        /// <summary>
        /// Gets the repository with the specified name.
        /// </summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Thrown when a repository with the specified name is not present.</exception>
        /// <returns>Repository entry with the specified name.</returns>
        TRepository this[string name] { get; }

        /// <summary>
        /// Finds repository with the specified name.
        /// </summary>
        /// <returns>Repository entry with the specified name, or null if no such repository exists.</returns>
        TRepository FindByName(string name);
    }
}
