/*
 * Keeps a ring of Size bytes in a memory-mapped file, with one read-write view over the whole map.
 * Appends write at Position, advance it by count, wrap it to 0 once it reaches Size, and count
 * each append in Count. Offset-based reads and writes go straight to the view without moving
 * Position. The constructor and Resize build the map through InitMmf, which first disposes any
 * existing view and map via Cleanup. GetReadStream exposes only the bytes before Position as a
 * read-only stream.
 */
using System.IO;
using System.IO.MemoryMappedFiles;

// ReSharper disable once CheckNamespace
namespace Replay.Common.Containers.Implementation.Buffers
{
    public sealed class MmfCircularBuffer : Contracts.Buffers.ICircularBuffer
    {
        private readonly string _fileName;
        private MemoryMappedFile _mmf;
        private MemoryMappedViewAccessor _fileView;
        private System.Action _releaseCallback;
        private int _refCount;
        private bool _fileCreated;

        public MmfCircularBuffer(string fileName, long maxSize)
        {
            Size = maxSize;
            _fileName = fileName;
            InitMmf();
        }

        public long Size { get; private set; }

        public ulong Count { get; private set; }

        public long Position { get; private set; }

        public int RefCount
        {
            get { return _refCount; }
        }


        /// <summary>
        /// Only growth rebuilds the map at the new Size; a smaller or equal newSize returns false
        /// and keeps the current view.
        /// </summary>
        public bool Resize(long newSize)
        {
            var changed = false;

            if (Size < newSize)
            {
                Size = newSize;
                Cleanup();
                InitMmf();
                changed = true;
            }

            return changed;
        }


        public void Flush()
        {
            _fileView.Flush();
        }

        public void Read(byte[] buffer,int count, long offset)
        {
            _fileView.ReadArray(offset, buffer, 0, count);
        }

        public void Write(byte[] buffer, int count)
        {
            Write(buffer, 0, count);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _fileView.WriteArray(Position, buffer, offset, count);
            Position += count;
            // Example: Size 100, Position 95 and a 5-byte append give 100, so Position wraps to 0.
            if (Position >= Size)
            {
                Position = 0;
            }

            Count = Count + 1;
        }

        public void Write(byte[] buffer, int count, long offset)
        {
            _fileView.WriteArray(offset, buffer, 0, count);
        }

        public Stream GetReadStream()
        {
            // The stream covers offsets 0 up to Position, so after a wrap it no longer includes
            // the older bytes past Position.
            return _mmf.CreateViewStream(0, Position, MemoryMappedFileAccess.Read);
        }

        public void Release()
        {
            System.Threading.Interlocked.Decrement(ref _refCount);

            if (_releaseCallback != null)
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
            Cleanup();
        }

        private void InitMmf()
        {
            Cleanup();
            var path = Path.GetDirectoryName(_fileName);
            // With an existing directory the name is used as a file path; the first creation uses
            // FileMode.CreateNew and fails if the file already exists, later re-creations reopen
            // it; otherwise the name becomes a non-persisted, memory-only map.
            _mmf = path != null && Directory.Exists(path) ? 
                   MemoryMappedFile.CreateFromFile(_fileName, _fileCreated ? FileMode.OpenOrCreate : FileMode.CreateNew, Path.GetFileName(_fileName), Size, MemoryMappedFileAccess.ReadWrite) : 
                   MemoryMappedFile.CreateNew(_fileName, Size);
            // From here on, re-creations after Resize open the existing file instead of requiring
            // a new one.
            _fileCreated = true;

            // The accessor spans the full Size, so offset reads and writes can reach any offset
            // below Size.
            _fileView = _mmf.CreateViewAccessor(0, Size, MemoryMappedFileAccess.ReadWrite);
        }

        private void Cleanup()
        {
            if (_fileView != null)
            {
                _fileView.Dispose();
                _fileView = null;
            }

            if (_mmf != null)
            {
                _mmf.Dispose();
                _mmf = null;
            }
        }
    }
}
