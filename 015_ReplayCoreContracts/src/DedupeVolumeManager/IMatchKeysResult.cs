namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The result of matching dedupe keys to the records that hold them.
    /// </summary>
    public interface IMatchKeysResult : IVolumeOperationResult
    {
    }
}
