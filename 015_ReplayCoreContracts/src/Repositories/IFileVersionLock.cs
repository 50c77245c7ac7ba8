namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Held by an open reader or writer of a file version; the version stays locked until it is disposed.
    /// </summary>
    public interface IFileVersionLock
    {
    }
}
