using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Logging;

namespace ServiceHost.InMemoryHosting
{
    /// <summary>
    /// Pool of native chunks of one fixed size shared by all domains through remoting; chunks are
    /// reused rather than freed until disposal.
    /// </summary>
    public class GlobalMemoryAllocator : MarshalByRefObject, IGlobalMemoryAllocator, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly uint _maxChunksNumber;
        private readonly uint _chunkSize;
        private readonly ConcurrentBag<MemoryChunk> _availableChunks;
        private readonly ConcurrentDictionary<IntPtr, MemoryChunk> _usedChunks;
        private int _allocatedChunks;
        private bool _disposed;
        private readonly object _chunkCreationLock = new object();

        /// <summary>
        /// A maxChunksNumber of zero means no cap on how many chunks can be allocated.
        /// </summary>
        public GlobalMemoryAllocator(uint maxChunksNumber, uint chunkSize)
        {
            _maxChunksNumber = maxChunksNumber;
            _chunkSize = chunkSize;
            _availableChunks = new ConcurrentBag<MemoryChunk>();
            _usedChunks = new ConcurrentDictionary<IntPtr, MemoryChunk>();
        }

        public GlobalMemoryAllocator()
            : this(0, 512 * 512 * 1)
        {
        }

        public uint ChunkSize
        {
            get { return _chunkSize; }
        }

        public uint AllocatedChunks
        {
            get { return (uint)_allocatedChunks; }
        }

        public IMemoryChunk GetChunk()
        {
            MemoryChunk chunk = null;

            // Try to take one of the free (i.e. unused) chunks
            if (_availableChunks.TryTake(out chunk))
            {
                _usedChunks.AddOrUpdate(chunk.Address, chunk, (key, value) => chunk);
                return chunk;
            }

            // Is there any room for allocating a new chunk
            if (_maxChunksNumber == 0 || _allocatedChunks < _maxChunksNumber)
            {
                lock (_chunkCreationLock)
                {
                    if (_maxChunksNumber == 0 || _allocatedChunks < _maxChunksNumber)
                    {
                        // AllocHGlobal gets an int, so chunk sizes above int.MaxValue overflow.
                        IntPtr address = Marshal.AllocHGlobal((int)_chunkSize);

                        try
                        {
                            chunk = new MemoryChunk(address, _chunkSize, this);
                            // Recorded as used so disposal can still free a chunk that is never
                            // released.
                            _usedChunks.AddOrUpdate(chunk.Address, chunk, (key, value) => chunk);
                            Interlocked.Increment(ref _allocatedChunks);

                            return chunk;
                        }
                        catch
                        {
                            Marshal.FreeHGlobal(address);
                            throw;
                        }
                    }
                }
            }
            else
            {
                _logger.Warn(
                    "Cannot create more memory chunks: max number has been reached. Performance may degrade");
            }

            // Loop waiting for a chunk to be released by another thread
            while (!_disposed)
            {
                // A chunk taken here is not put back into _usedChunks, so disposal frees it only
                // if it is released again.
                if (_availableChunks.TryTake(out chunk))
                    return chunk;

                new SpinWait().SpinOnce();
            }

            return chunk;
        }


        public IEnumerable<IMemoryChunk> GetChunks(uint chunksCount)
        {
            var chunks = new List<IMemoryChunk>();

            while (chunksCount-- > 0)
            {
                chunks.Add(GetChunk());
            }

            return chunks;
        }

        /// <summary>
        /// The chunk goes back into the pool; its native memory stays allocated.
        /// </summary>
        public void ReleaseChunk(MemoryChunk chunk)
        {
            MemoryChunk dummy = null;
            _usedChunks.TryRemove(chunk.Address, out dummy);

            _availableChunks.Add(chunk);
        }

        public void FreeChunk(IMemoryChunk chunk)
        {
            MemoryChunk dummy = null;
            _usedChunks.TryRemove(chunk.Address, out dummy);

            Marshal.FreeHGlobal(chunk.Address);
            Interlocked.Decrement(ref _allocatedChunks);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!_disposed)
                {
                    // Free all free chunks
                    MemoryChunk chunk;
                    while (_availableChunks.TryTake(out chunk))
                    {
                        FreeChunk(chunk);
                    }

                    // In case there is a memory leak, also free all used chunks
                    while (!_usedChunks.IsEmpty)
                    {
                        chunk = _usedChunks.First().Value;
                        FreeChunk(chunk);
                    }

                    _disposed = true;
                }
            }
            else
            {
                // 'disposing' parameter is true if this method has been called by the user code,
                // or it's false if it has been called by the Garbage Collector from within
                // the finalizer of the class. Here it means it has been called by the latter,
                // and if there are still chunks allocated then this it means there is a memory leak.
                if (_allocatedChunks != 0)
                {
                    _logger.Error("We are in the finalizer but there are still '{0}' chunks allocated. Congratulations, you got a memory leak!", _allocatedChunks);
                }
            }
        }
    }
}
