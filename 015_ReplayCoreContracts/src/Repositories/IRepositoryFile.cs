using System;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Abstraction of a repository file (also called repository location).
    /// </summary>
    public interface IRepositoryFile
    {
        /// <summary>
        /// Repository file specification.
        /// </summary>
        RepositoryFileSpecification Specification { get; set; }

        /// <summary>
        /// Repository file statistics.
        /// </summary>
        RepositoryFileStats Statistics { get; }

        /// <summary>
        /// Repository file ID.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Maximum size of the storage for the repository file.
        /// </summary>
        ulong Capacity { get; }

        /// <summary>
        /// Size available for new data for this repository file.
        /// </summary>
        ulong Available { get; }

        /// <summary>
        /// True if the repository file is currently mounted.
        /// </summary>
        bool IsMounted { get; }

        /// <summary>
        /// True if the repository file is on a network path.
        /// </summary>
        bool IsNetworkLocation { get; }

        /// <summary>
        /// Mount all repository file contents.
        /// </summary>
        void Mount();

        /// <summary>
        /// Unmount the repository file.
        /// </summary>
        void Unmount();

        /// <summary>
        /// Gets detailed information about the repository file.
        /// </summary>
        RepositoryFileInfo GetInfo();
    }
}
