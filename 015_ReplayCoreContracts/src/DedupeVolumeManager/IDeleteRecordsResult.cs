namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The result of deleting records from a dedupe volume.
    /// </summary>
    public interface IDeleteRecordsResult : IVolumeOperationResult
    {
    }
}
