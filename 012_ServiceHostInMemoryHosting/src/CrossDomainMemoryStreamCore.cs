/*
 * Holds a chunked stream's memory chunks with its length and cursor, so that the data can be
 * passed along as one object and reopened later as a CrossDomainMemoryStream. Whoever holds the
 * chunk list owns the memory. Opening a stream from a core empties the core's list, and Dispose
 * releases whatever is still in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceHost.InMemoryHosting
{
    [Serializable]
    public sealed class CrossDomainMemoryStreamCore : IDisposable
    {
        public CrossDomainMemoryStreamCore(IEnumerable<IMemoryChunk> memoryChunks, long length, long position, uint currentChunkNumber, uint offsetInChunk, IGlobalMemoryAllocator memoryAllocator)
        {
            MemoryAllocator = memoryAllocator;
            // Copies the list, so clearing the source stream's list afterwards leaves these chunks
            // in place.
            MemoryChunks = memoryChunks.ToList();
            Length = length;
            Position = position;
            CurrentChunkNumber = currentChunkNumber;
            OffsetInChunk = offsetInChunk;
        }

        public IList<IMemoryChunk> MemoryChunks { get; private set; }

        public long Length { get; private set; }

        public long Position { get; private set; }

        public uint CurrentChunkNumber { get; private set; }

        public uint OffsetInChunk { get; private set; }

        public IGlobalMemoryAllocator MemoryAllocator { get; private set; }

        public void Dispose()
        {
            foreach (var chunk in MemoryChunks)
            {
                chunk.Release();
            }
            // Clearing after the release makes a second Dispose do nothing.
            MemoryChunks.Clear();
        }
    }
}
