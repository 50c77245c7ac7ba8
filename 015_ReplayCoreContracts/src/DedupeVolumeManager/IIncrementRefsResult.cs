namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The result of incrementing the reference counts of records.
    /// </summary>
    public interface IIncrementRefsResult : IVolumeOperationResult
    {
    }
}
