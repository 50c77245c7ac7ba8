/*
 * Serializable memory chunk that records its address and length and points back to the
 * GlobalMemoryAllocator that created it. Release hands the chunk to ReleaseChunk, while Dispose
 * hands it to FreeChunk.
 */
using System;

namespace ServiceHost.InMemoryHosting
{
    [Serializable]
    public class MemoryChunk : IMemoryChunk
    {
        private readonly GlobalMemoryAllocator _allocator;

        private bool _disposed;

        public MemoryChunk(IntPtr address, uint length, GlobalMemoryAllocator allocator)
        {
            _allocator = allocator;

            Address = address;
            Length = length;
        }

        public IntPtr Address { get; private set; }

        public uint Length { get; private set; }

        public void Release()
        {
            _allocator.ReleaseChunk(this);
        }

        /// <summary>
        /// The _disposed flag means repeated Dispose calls reach FreeChunk only once; with
        /// disposing false nothing happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _allocator.FreeChunk(this);
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
