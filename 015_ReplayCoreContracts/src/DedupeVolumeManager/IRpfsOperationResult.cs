/*
 * Result of a file read or write, giving the data buffer, byte offset, length and file id of the
 * request.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IRpfsOperationResult : IOperationResult
    {
        IBuffer Data { get; }
        ulong ByteOffset { get; }
        uint ByteLength { get; }
        ulong FileId { get; }
    }
}
