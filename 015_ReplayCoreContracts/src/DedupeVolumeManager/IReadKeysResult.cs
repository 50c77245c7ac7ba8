/*
 * Result of a key read, adding the buffer that holds the keys read.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IReadKeysResult : IVolumeOperationResult
    {
        IBuffer<byte> Keys { get; }
    }
}
