using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Initializes objects in a file system.
    /// </summary>
    public interface IRepositoryFileSystemObjectFactory
    {
        /// <summary>
        /// Create instance of a directory.
        /// </summary>
        /// <param name="repository">Repository to which the directory belongs to.</param>
        /// <param name="parent">Parent directory.</param>
        /// <param name="rpfsFileId">File ID.</param>
        IDirectory CreateDirectory(IDvmRepository repository, IDirectory parent, ulong rpfsFileId);

        /// <summary>
        /// Create instance of a file.
        /// </summary>
        /// <param name="repository">Repository to which the file belongs to.</param>
        /// <param name="parent">Parent directory.</param>
        /// <param name="rpfsFileId">File ID.</param>
        IFile CreateFile(IDvmRepository repository, IDirectory parent, ulong rpfsFileId);

        /// <summary>
        /// Create instance of a file version.
        /// </summary>
        /// <param name="repository">Repository to which the file version belongs to.</param>
        /// <param name="file">File owning the file version.</param>
        /// <param name="rpfsFileId">File ID.</param>
        /// <param name="baseRpfsFileId">Base file ID if it's an incremental file version.</param>
        IFileVersion CreateFileVersion(IDvmRepository repository, IFile file, ulong rpfsFileId, ulong baseRpfsFileId = 0);

        /// <summary>
        /// Prepare a repository (cache configuration) before mounting.
        /// </summary>
        /// <param name="repository">RPFS repository</param>
        void PrepareRepositoryFileSystemForMount(IDvmRepository repository);

        /// <summary>
        /// Prepare a repository (clear in-memory cache) before deletion.
        /// </summary>
        void PrepareRepositoryFileSystemForDelete(IDvmRepository repository);
    }
}
