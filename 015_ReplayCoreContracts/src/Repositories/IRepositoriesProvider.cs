using System;
using Replay.Core.Contracts.BackupStorage;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// All repositories available for read.
    /// </summary>
    public interface IRepositoriesProvider
    {
        /// <summary>
        /// Raised when a repository becomes available through this provider. The typed
        /// dictionaries, such as the DVM, O3E phantom and backup sets, are filtered views over
        /// repositories. A handler that caches any of those views should read them again after this
        /// event so it sees the new entry.
        /// </summary>
        event EventHandler<RepositoryEventArgs> RepositoryAdded;

        /// <summary>
        /// Raised when a repository is deleted. The event arguments may refer to an object that is
        /// already gone, so handlers should only drop any state they keep by that repository's Id.
        /// IRepositoriesStorage.Remove only takes a repository out of storage without deleting it,
        /// so handlers should not assume every disappearance comes through this event.
        /// </summary>
        event EventHandler<RepositoryEventArgs> RepositoryDeleted;

        /// <summary>
        /// Raised when a repository is detached instead of deleted. Its data is meant to remain, so
        /// handlers should drop only in-memory references and must not clean up on-disk content.
        /// Treat this separately from RepositoryDeleted, even if both lead to the repository
        /// leaving the dictionaries exposed here.
        /// </summary>
        event EventHandler<RepositoryEventArgs> RepositoryDetached;

        /// <summary>
        /// Get all repositories.
        /// </summary>
        /// <remarks>
        /// In most cases this property should not be used, as mostly only repositories of some specific types
        /// are interesting. Better to use TypedAllRepositories in such cases, which provides better description.
        /// </remarks>
        IRepositoriesDictionary<IRepository> AllRepositories { get; }

        /// <summary>
        /// Gets all offline repositories.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IRepository> OfflineRepositories { get; }

        /// <summary>
        /// Gets all repositories that are in error state.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IRepository> ErrorRepositories { get; }

        /// <summary>
        /// Get all repositories that support protection (with the exception of repositories in offline and error states).
        /// </summary>
        IRepositoriesDictionary<IRepository> AllProtectionRepositories { get; }

        /// <summary>
        /// Get all repositories that are Replication Only repositories (with the exception of repositories in offline and error states).
        /// </summary>
        IRepositoriesDictionary<IRepository> AllReplicationOnlyRepositories { get; }

        /// <summary>
        /// Get all repositories that are DVM Repositories.
        /// </summary>
        IRepositoriesDictionary<IDvmRepository> DvmRepositories { get; }

        /// <summary>
        /// Get all repositories that are DVM Repositories and support protection 
        /// (with the exception of repositories in offline and error states).
        /// </summary>
        IRepositoriesDictionary<IDvmRepository> DvmProtectionRepositories { get; }

        /// <summary>
        /// Get all repositories that are DVM Repositories and are Replication Only repositories
        /// (with the exception of repositories in offline and error states).
        /// </summary>
        IRepositoriesDictionary<IDvmRepository> DvmReplicationOnlyRepositories { get; }

        /// <summary>
        /// Gets all dvm offline repositories.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IDvmRepository> DvmOfflineRepositories { get; }

        /// <summary>
        /// Gets all dvm repositories that are in error state.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IDvmRepository> DvmErrorRepositories { get; }

        /// <summary>
        /// Get all repositories that are O3E Phantom Repositories.
        /// </summary>
        IRepositoriesDictionary<Contracts.O3E.Phantom.IO3ERepository> O3EPhantomRepositories { get; }

        /// <summary>
        /// Gets all o3e phantom offline repositories.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<Contracts.O3E.Phantom.IO3ERepository> O3EPhantomOfflineRepositories { get; }

        /// <summary>
        /// Gets all o3e phantom repositories that are in error state.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<Contracts.O3E.Phantom.IO3ERepository> O3EPhantomErrorRepositories { get; }

        /// <summary>
        /// Get all repositories that are backup.
        /// </summary>
        IRepositoriesDictionary<IBackupRepository> BackupRepositories { get; }

        /// <summary>
        /// Gets all backup offline repositories.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IBackupRepository> BackupOfflineRepositories { get; }

        /// <summary>
        /// Gets all backup repositories that are in error state.
        /// </summary>
        /// <remarks>
        /// A repository is intended to be considered offline if it is not available (e.g. accessible on the filesystem) or if it is
        /// disabled (i.e. FilesystemRepository.Specification.Enabled is false).
        /// </remarks>
        IRepositoriesDictionary<IBackupRepository> BackupErrorRepositories { get; }
    }
}
