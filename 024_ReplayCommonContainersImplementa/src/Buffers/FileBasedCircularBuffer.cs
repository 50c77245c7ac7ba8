/*
 * Stores appended records in a file used as a ring of Size bytes. Appends write at Position, which
 * advances by each count and wraps to 0 once it reaches Size, and Count tallies the appends.
 * Offset-based reads and writes and GetReadStream move the shared FileStream elsewhere. The
 * _positionRefersToTheTail flag records whether the stream still sits at Position, and the next
 * append seeks back when it does not. Retain and Release keep a reference count tied to an
 * optional callback, and Dispose closes the stream and tries to delete the file.
 */
using System;
using System.IO;

// ReSharper disable once CheckNamespace
namespace Replay.Common.Containers.Implementation.Buffers
{
    public sealed class FileBasedCircularBuffer : Contracts.Buffers.ICircularBuffer
    {
        private FileStream _fileStream;
        private Action _releaseCallback;
        private int _refCount;

        public FileBasedCircularBuffer(Action releaseCallback, string fileName, long maxSize)
            : this(fileName, maxSize)
        {
            _releaseCallback = releaseCallback;
        }

        public FileBasedCircularBuffer(string fileName, long maxSize)
        {
            Size = maxSize;
            _fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
        }

        /// <summary>
        /// True while the stream's own position equals Position, so that appends can skip a seek.
        /// </summary>
        private bool _positionRefersToTheTail = true;

        public long Size { get; private set; }

        public ulong Count { get; private set; }

        public long Position { get; private set; }

        public int RefCount
        {
            get { return _refCount; }
        }

        /// <summary>
        /// Only grows: a smaller or equal newSize leaves Size unchanged and returns false, and the
        /// file itself is not resized here.
        /// </summary>
        public bool Resize(long newSize)
        {
            var changed = false;

            if (Size < newSize)
            {
                Size = newSize;
                changed = true;
            }

            return changed;
        }

        public void Flush()
        {
            _fileStream.Flush();
        }

        public void Read(byte[] buffer, int count, long offset)
        {
            _fileStream.Seek(offset, SeekOrigin.Begin);
            _positionRefersToTheTail = false;
            _fileStream.Read(buffer, 0, count);
        }

        public void Write(byte[] buffer, int count)
        {
            Write(buffer, 0, count);
        }

        public void Write(byte[] buffer, int count, long offset)
        {
            _fileStream.Seek(offset, SeekOrigin.Begin);
            _positionRefersToTheTail = false;
            _fileStream.Write(buffer, 0, count);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!_positionRefersToTheTail)
            {
                _fileStream.Seek(Position, SeekOrigin.Begin);
                _positionRefersToTheTail = true;
            }
            _fileStream.Write(buffer, offset, count);
            Position += count;
            // Example: with Size 100 and Position 90, a 20-byte append ends at 110, so Position
            // wraps to 0; the stream itself is at 110, which is why the flag is cleared.
            if (Position >= Size)
            {
                Position = 0;
                _positionRefersToTheTail = false;
            }

            Count = Count + 1;
        }

        public Stream GetReadStream()
        {
            // Returns the shared stream itself, so the caller must not dispose it, and its reads
            // move the stream away from the tail, so _positionRefersToTheTail is cleared.
            _fileStream.Position = 0;
            _positionRefersToTheTail = false;
            return _fileStream;
        }

        public void Release()
        {
            // The count is decremented on every call, and the callback fires once, when the last
            // reference is released.
            if (System.Threading.Interlocked.Decrement(ref _refCount) <= 0 && _releaseCallback != null)
            {
                _releaseCallback();
                _releaseCallback = null;
            }
        }

        public void Retain()
        {
            System.Threading.Interlocked.Increment(ref _refCount);
        }

        public void Dispose()
        {
            if (_fileStream != null)
            {
                var fileName = _fileStream.Name;
                _fileStream.Dispose();
                _fileStream = null;
                // Deletion failures are swallowed, so Dispose does not throw after the stream has
                // been closed.
                try
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception)
                {}
            }
        }
    }
}
