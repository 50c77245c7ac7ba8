/*
 * Disposable allocator contract that hands out fixed-size memory chunks, either singly or as a
 * counted batch.
 */
using System;
using System.Collections.Generic;

namespace ServiceHost.InMemoryHosting
{
    public interface IGlobalMemoryAllocator : IDisposable
    {
        uint ChunkSize { get; }

        IMemoryChunk GetChunk();

        IEnumerable<IMemoryChunk> GetChunks(uint chunksCount);
    }
}
