/*
 * Starts an asynchronous read of the sectors marked in a bitmap from a disk, with
 * maxSectorsPerRead as a per-read bound. It hands DiskWriteCommand items to a BlockingCollection
 * of the type that IVirtualDiskWriter takes as its source.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IDiskReader
    {
        Task StartReading(IBufferAllocator<byte> bufferAllocator, IDisk disk, IDiskMetadata diskMetadata, IBitmap sectorsToRead, ulong maxSectorsPerRead, CancellationToken cancellationToken, BlockingCollection<DiskWriteCommand> destinationCollection);
    }
}
