using System;
using System.IO;
using System.Runtime.InteropServices;
using Replay.Common.Containers.Contracts.Memory;

namespace Replay.Common.Containers.Implementation.Memory
{
    /// <summary>
    /// Stream over the memory of a buffer, without copying it; its length is the buffer's size.
    /// </summary>
    public class FastMemoryStream : Stream
    {
        private readonly IBuffer _buffer;
        private readonly bool _ownsBuffer;
        private long _position;

        /// <summary>
        /// With ownsBuffer the buffer is disposed together with the stream.
        /// </summary>
        public FastMemoryStream(IBuffer buffer, bool ownsBuffer)
        {
            _buffer = buffer;
            _ownsBuffer = ownsBuffer;
        }

        public IBuffer UnsafeUnderlyingBuffer => _buffer;

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override bool CanWrite => true;

        public override long Length => _buffer.Size;

        public override long Position
        {
            get { return _position; }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = (int)Math.Min(count, Math.Max(0, Length - _position));
            if (read > 0)
            {
                Marshal.Copy(IntPtr.Add(_buffer.Ptr, (int)_position), buffer, offset, read);
                _position += read;
            }

            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_position + count > Length)
            {
                throw new IOException("Write exceeds the size of the underlying buffer.");
            }

            Marshal.Copy(buffer, offset, IntPtr.Add(_buffer.Ptr, (int)_position), count);
            _position += count;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? _position + offset : Length + offset;
            if (position < 0 || position > Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }

            _position = position;
            return _position;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _ownsBuffer)
            {
                _buffer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
