/*
 * Result of a record read, exposing the data buffer and the size of each record in it.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IReadRecordsResult : IVolumeOperationResult
    {
        IBuffer<byte> Data { get; }
        uint RecordSize { get; }
    }
}
