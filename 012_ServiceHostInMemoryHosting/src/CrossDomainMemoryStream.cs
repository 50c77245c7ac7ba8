/*
 * Presents a list of fixed-size unmanaged memory chunks, taken from an IGlobalMemoryAllocator, as
 * one seekable stream. The cursor is held both as a byte position and as a chunk index plus an
 * offset in that chunk. Write takes more chunks as it runs past the last one; Read stops at
 * Length. Chunks belong to whoever holds the list: GetCore hands them to a core, a stream built
 * from a core takes them back, and Dispose releases whatever the stream still owns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ServiceHost.InMemoryHosting
{
    public class CrossDomainMemoryStream : Stream
    {
        private readonly IGlobalMemoryAllocator _memoryAllocator;
        /// <summary>
        /// Read from the allocator; all chunk and offset arithmetic divides by this value.
        /// </summary>
        private readonly uint _chunkSize;

        private long _length;
        private long _position;

        /// <summary>
        /// Chunk i holds bytes i*_chunkSize up to (i+1)*_chunkSize-1 of the stream.
        /// </summary>
        private readonly List<IMemoryChunk> _memoryChunks = new List<IMemoryChunk>();
        /// <summary>
        /// Null until a chunk is owned. Read then returns 0, and Write first takes a chunk.
        /// </summary>
        private IMemoryChunk _currentChunk;
        /// <summary>
        /// Together with _offsetInChunk this describes _position as chunk number * chunk size +
        /// offset.
        /// </summary>
        private uint _currentChunkNumber;
        private uint _offsetInChunk;

        /// <summary>
        /// NEW Stream that holds no memory chunk
        /// </summary>
        public CrossDomainMemoryStream(IGlobalMemoryAllocator memoryAllocator)
        {
            _memoryAllocator = memoryAllocator;
            _chunkSize = _memoryAllocator.ChunkSize;
        }

        /// <summary>
        /// NEW Stream giving the total number of bytes needed, i.e. the total number of chunks
        /// </summary>
        public CrossDomainMemoryStream(IGlobalMemoryAllocator memoryAllocator, long length)
        {
            _memoryAllocator = memoryAllocator;
            _chunkSize = _memoryAllocator.ChunkSize;
            // Reserves one chunk more than the whole multiples. With 1000-byte chunks, a length of
            // 2500 gives 3 chunks, and a length of 2000 also gives 3.
            var chunksNumber = length / _chunkSize + 1;
            _memoryChunks.AddRange(_memoryAllocator.GetChunks((uint)chunksNumber));
            _currentChunk = _memoryChunks.First();
            // The position stays 0, so the caller fills the reserved space from its start.
            _length = length;
        }

        /// <summary>
        /// EXISTING Stream. This will hold the allocated MemoryChunk, until the user Disposes it,
        /// buy Calling Dispose on the CrossDomainMemoryStream or GetCore() of it.
        /// </summary>
        public CrossDomainMemoryStream(CrossDomainMemoryStreamCore core)
        {
            _memoryAllocator = core.MemoryAllocator;
            _chunkSize = _memoryAllocator.ChunkSize;
            _memoryChunks.AddRange(core.MemoryChunks);
            _length = core.Length;
            _position = core.Position;
            // Restores the cursor the core recorded. The core must hold at least one chunk, or
            // this index throws.
            _currentChunk = _memoryChunks[(int)core.CurrentChunkNumber];
            _currentChunkNumber = core.CurrentChunkNumber;
            _offsetInChunk = core.OffsetInChunk;

            // We transfer the ownership of the chunks to this stream.
            core.MemoryChunks.Clear();
        }

        public override bool CanRead { get { return true; } }
        
        public override bool CanSeek { get { return true; } }

        public override bool CanWrite { get { return true; } }

        public override long Length { get { return _length; } }

        public override long Position
        {
            get { return _position; }
            set { Seek(value, SeekOrigin.Begin); }
        }

        /// <summary>
        /// Bytes go straight into unmanaged memory, so there is nothing to flush.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// The core builds its own copy of the list before this one is cleared, so the chunks
        /// survive the clear and this stream's Dispose no longer releases them.
        /// </summary>
        public CrossDomainMemoryStreamCore GetCore()
        {
            var core = new CrossDomainMemoryStreamCore(_memoryChunks, _length, _position, _currentChunkNumber,
                _offsetInChunk, _memoryAllocator);
            _memoryChunks.Clear();
            return core;
        }

        /// <summary>
        /// Maps an absolute offset to a chunk and an offset within it. With 1000-byte chunks,
        /// offset 2500 lands in chunk 2 at byte 500. Any offset inside an owned chunk is accepted,
        /// even past Length.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long absoluteOffset = 0;
            switch (origin)
            {
                case SeekOrigin.Begin:
                    absoluteOffset = offset;
                    break;

                case SeekOrigin.Current:
                    absoluteOffset = _position + offset;
                    break;

                case SeekOrigin.End:
                    absoluteOffset = Length + offset;
                    break;
            }

            long chunkNumber = absoluteOffset/_chunkSize;
            long offsetInChunk = absoluteOffset%_chunkSize;

            // A chunk index past the owned list throws ArgumentOutOfRangeException.
            if (_memoryChunks.Count <= chunkNumber)
                throw new ArgumentOutOfRangeException("offset");

            _currentChunk = _memoryChunks[(int)chunkNumber];
            _currentChunkNumber = (uint)chunkNumber;
            _offsetInChunk = (uint)offsetInChunk;
            _position = absoluteOffset;

            return _position;
        }

        public override void SetLength(long value)
        {
            // Uses the same count as the sized constructor: 0 bytes need no chunk, and 2500 bytes
            // with 1000-byte chunks need 3.
            long chunksNumber = value == 0 ? 0 : value/_chunkSize + 1;
            if (chunksNumber > _memoryChunks.Count)
            {
                long chunksNeeded = chunksNumber - _memoryChunks.Count;
                while (chunksNeeded-- > 0)
                {
                    _memoryChunks.Add(_memoryAllocator.GetChunk());
                }

                if (_currentChunk == null)
                {
                    _currentChunk = _memoryChunks.First();
                    _offsetInChunk = 0;
                    _currentChunkNumber = 0;
                }
            }
            else if (chunksNumber < _memoryChunks.Count)
            {
                // Chunks are released from the end. The cursor is kept if its chunk survives,
                // otherwise it is reset to the start.
                long chunksToRemove = _memoryChunks.Count - chunksNumber;
                while (chunksToRemove-- > 0)
                {
                    _memoryChunks.Last().Release();
                    _memoryChunks.RemoveAt(_memoryChunks.Count - 1);
                }

                // Adjust current chunk number, offset and position if needed
                if (_currentChunkNumber >= _memoryChunks.Count)
                {
                    if (_memoryChunks.Any())
                    {
                        _currentChunk = _memoryChunks.First();
                    }
                    else
                    {
                        _currentChunk = null;
                    }

                    _offsetInChunk = 0;
                    _currentChunkNumber = 0;
                    _position = 0;
                }
            }

            // Length takes the requested value, even though the owned chunks may hold more bytes.
            _length = value;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;
            if (_currentChunk != null)
            {
                // Reads stop at Length, not at the end of the last chunk. For example, with Length
                // 2500 and position 2400, a 500-byte request returns 100 bytes.
                count = (int) Math.Min(count, _length - _position);
                while (count > 0)
                {
                    // A used-up chunk moves the cursor to the start of the next one before more is
                    // copied. Running out of chunks ends the read early.
                    uint bytesLeftInChunk = _chunkSize - _offsetInChunk;
                    if (bytesLeftInChunk > 0)
                    {
                        long bytesToCopy = Math.Min(count, bytesLeftInChunk);
                        if (bytesToCopy > 0)
                        {
                            Marshal.Copy(IntPtr.Add(_currentChunk.Address, (int)_offsetInChunk), buffer, offset + bytesRead, (int)bytesToCopy);
                            
                            _offsetInChunk += (uint) bytesToCopy;
                            _position += bytesToCopy;
                            count -= (int) bytesToCopy;
                            bytesRead += (int) bytesToCopy;
                        }
                    }
                    else
                    {
                        uint nextChunkNumber = _currentChunkNumber + 1;
                        if (_memoryChunks.Count <= nextChunkNumber)
                            break;

                        _currentChunk = _memoryChunks[(int)nextChunkNumber];
                        _currentChunkNumber = nextChunkNumber;
                        _offsetInChunk = 0;
                    }
                }
            }

            return bytesRead;
        }

        /// <summary>
        /// Past the last owned chunk, Write takes one more chunk at a time from the allocator.
        /// Writing 2500 bytes from position 0 with 1000-byte chunks fills three chunks, the last
        /// one half full.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            int bytesWritten = 0;

            if (_currentChunk == null)
            {
                _memoryChunks.Add(_memoryAllocator.GetChunk());
                _currentChunk = _memoryChunks[0];
                _currentChunkNumber = 0;
                _offsetInChunk = 0;
            }

            while (count > 0)
            {
                uint bytesLeftInChunk = _chunkSize - _offsetInChunk;
                if (bytesLeftInChunk > 0)
                {
                    long bytesToCopy = Math.Min(count, bytesLeftInChunk);
                    if (bytesToCopy > 0)
                    {
                        var address = _currentChunk.Address;
                        Marshal.Copy(buffer, offset + bytesWritten, IntPtr.Add(address, (int)_offsetInChunk), (int)bytesToCopy);
                        _offsetInChunk += (uint) bytesToCopy;
                        _position += bytesToCopy;
                        count -= (int) bytesToCopy;
                        bytesWritten += (int) bytesToCopy;
                        // Overwriting earlier bytes leaves Length unchanged; only writing past the
                        // end extends it.
                        _length = Math.Max(_length, _position);
                    }
                }
                else
                {
                    uint nextChunkNumber = _currentChunkNumber + 1;
                    if (_memoryChunks.Count <= nextChunkNumber)
                    {
                        _memoryChunks.Add(_memoryAllocator.GetChunk());
                    }

                    _currentChunk = _memoryChunks[(int)nextChunkNumber];
                    _currentChunkNumber = nextChunkNumber;
                    _offsetInChunk = 0;
                }
            }
        }

        /// <summary>
        /// Releases every chunk the stream still owns. After GetCore the list is empty, so nothing
        /// is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var chunk in _memoryChunks)
                {
                    chunk.Release();
                }
                _memoryChunks.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
