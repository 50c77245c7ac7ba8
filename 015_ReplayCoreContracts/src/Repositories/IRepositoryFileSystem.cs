using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Interface of a file system.
    /// </summary>
    public interface IRepositoryFileSystem : IDisposable
    {
        /// <summary>
        /// Gets the number of file versions already found in the repository.
        /// </summary>
        ulong GetAlreadyLoadedFileVersions();

        /// <summary>
        /// Increments the number of file versions already found in the repository.
        /// </summary>
        void IncrementAlreadyLoadedFileVersions();

        /// <summary>
        /// Retrieves the root directory of the repository.
        /// </summary>
        IDirectory GetRootDirectory();
    }
}
