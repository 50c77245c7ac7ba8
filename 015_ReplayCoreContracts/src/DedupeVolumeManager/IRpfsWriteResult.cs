namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The result of a write to a recovery point file system file.
    /// </summary>
    public interface IRpfsWriteResult : IRpfsOperationResult
    {
    }
}
