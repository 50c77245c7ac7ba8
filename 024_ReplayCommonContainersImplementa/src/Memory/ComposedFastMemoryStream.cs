using System;
using System.IO;
using System.Linq;

namespace Replay.Common.Containers.Implementation.Memory
{
    /// <summary>
    /// Read-only stream that reads the given streams one after another; it disposes them with itself.
    /// </summary>
    public class ComposedFastMemoryStream : Stream
    {
        private readonly Stream[] _streams;
        private long _position;

        public ComposedFastMemoryStream(params Stream[] streams)
        {
            _streams = streams;
        }

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override bool CanWrite => false;

        public override long Length => _streams.Sum(x => x.Length);

        public override long Position
        {
            get { return _position; }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            long start = 0;
            foreach (Stream stream in _streams)
            {
                long end = start + stream.Length;
                if (count > 0 && _position >= start && _position < end)
                {
                    stream.Position = _position - start;
                    int read = stream.Read(buffer, offset, (int)Math.Min(count, end - _position));
                    offset += read;
                    count -= read;
                    total += read;
                    _position += read;
                }

                start = end;
            }

            return total;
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

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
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
            if (disposing)
            {
                foreach (Stream stream in _streams)
                {
                    stream.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
