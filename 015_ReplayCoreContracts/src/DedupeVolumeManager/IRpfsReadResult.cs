namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The result of a read from a recovery point file system file.
    /// </summary>
    public interface IRpfsReadResult : IRpfsOperationResult
    {
    }
}
