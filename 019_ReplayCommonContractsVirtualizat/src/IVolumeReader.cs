/*
 * Volume counterpart of IDiskReader: it reads the blocks marked in a bitmap, with maxBlocksPerRead
 * as a per-read bound. It hands DiskWriteCommand items to the same kind of BlockingCollection that
 * IVirtualDiskWriter takes as its source.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVolumeReader
    {
        Task StartReading(IBufferAllocator<byte> bufferAllocator, IVolume volume, IVolumeMetadata volumeMetadata, IBitmap blocksToRead, ulong maxBlocksPerRead, CancellationToken cancellationToken, BlockingCollection<DiskWriteCommand> destinationCollection);
    }
}
