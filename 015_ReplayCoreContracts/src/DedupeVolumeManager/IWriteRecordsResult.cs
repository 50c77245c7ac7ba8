/*
 * Result of a record write, exposing its data buffer, the size of each record and the Modes used.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IWriteRecordsResult : IVolumeOperationResult
    {
        IBuffer<byte> Data { get; }
        uint RecordSize { get; }
        Modes Modes { get; }
    }
}
