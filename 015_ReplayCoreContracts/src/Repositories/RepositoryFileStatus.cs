/*
 * Mount state of a repository file; Unknown is the default zero value.
 */
namespace Replay.Core.Contracts.Repositories
{
    public enum RepositoryFileStatus
    {
        Unknown, Mounted, Unmounted, Error
    }
}
