/*
 * Result of a raw record write, exposing the data and metadata buffers of the write.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IWriteRawRecordsResult : IVolumeOperationResult
    {
        IBuffer<byte> Data { get; }
        IBuffer<RecordMetadata> Metadata { get; }
    }

    
}
