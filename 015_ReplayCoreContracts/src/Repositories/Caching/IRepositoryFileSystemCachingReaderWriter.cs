/*
 * Contract for writing a repository directory tree to a cache file, deleting that file, and
 * reading it back as a root directory carrying an id.
 */
namespace Replay.Core.Contracts.Repositories.Caching
{
    public interface IRepositoryFileSystemCachingReaderWriter
    {
        void WriteCachedRepositoryFileSystem(IDirectory rootDirectory, string filePath);

        void CleanupCachedRepositoryFileSystem(string filePath);

        ICachedRootDirectory ReadCachedRepositoryFileSystem(string filePath, ulong rootRpfsFileId);
    }

    public interface ICachedRootDirectory
    {
        ulong Id { get; }
    }
}
