/*
 * Service contract that cleans up a repository's cached file system and reads cached repository
 * data from a path.
 */
namespace Replay.Core.Contracts.Repositories.Caching
{
    public interface IRepositoryFileSystemCachingService
    {
        void CleanupCachedRepositoryFileSystem(IDvmRepository repository);

        ICachedRootDirectory ReadCachedRepositoryData(string cachedFileSystemPath, ulong rootRpfsFileId);
    }
}
