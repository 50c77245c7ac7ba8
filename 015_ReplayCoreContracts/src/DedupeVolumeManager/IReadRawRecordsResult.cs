/*
 * Result of a raw record read: the data and per-record metadata buffers, plus the record size and
 * raw data size.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IReadRawRecordsResult : IVolumeOperationResult
    {
        IBuffer<byte> Data { get; }
        IBuffer<RecordMetadata> Metadata { get; }
        /// <summary>
        /// RecordSize and RawDataSize are reported separately, so the two values can differ.
        /// </summary>
        uint RecordSize { get; }
        uint RawDataSize { get; }
    }
}
