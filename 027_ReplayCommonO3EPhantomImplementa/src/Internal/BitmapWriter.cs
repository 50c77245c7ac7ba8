namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;

    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Logging;

    /// <summary>
    /// Marks written byte ranges in a block bitmap so replication knows which blocks changed.
    /// </summary>
    public class BitmapWriter : IBitmapWriter
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IBitmap _bitmap;
        private readonly uint _bitmapBlockSize;

        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapWriter"/> class.
        /// </summary>
        public BitmapWriter(IBitmap bitmap, uint bitmapBlockSize)
        {
            _bitmap = bitmap;
            _bitmapBlockSize = bitmapBlockSize;
            BitmapWriteLock = new object();
        }

        public IBitmap Bitmap
        {
            get { return _bitmap; }
        }

        protected uint BitmapBlockSize
        {
            get { return _bitmapBlockSize; }
        }

        protected object BitmapWriteLock { get; private set; }

        /// <summary>
        /// Returns the first block index and the block count marked. The block size must be
        /// non-zero, or the modulo throws.
        /// </summary>
        public virtual Tuple<ulong, ulong> WriteIopToBitmap(ulong offset, ulong length)
        {
            ulong start;
            ulong count;

            // Aligned ranges map directly to blocks; unaligned ones are widened to whole blocks
            if ((offset % _bitmapBlockSize == 0) && (length % _bitmapBlockSize == 0))
            {
                start = offset / _bitmapBlockSize;
                count = length / _bitmapBlockSize;
            }
            else
            {
                // We need to align off to the start to minimize data copy operations in replication
                ulong floor = MathExtensions.FloorToMultiplierOf(offset, _bitmapBlockSize);

                // and extend the length to account for the additional data we are now copying.
                length += (offset - floor);

                // and round up to ensure we mark the correct range.
                ulong ceiling = MathExtensions.CeilToMultiplierOf(length, _bitmapBlockSize);

                start = floor / _bitmapBlockSize;
                // Example with a block size of 4096, offset 5000 and length 100: the floor is
                // 4096, the length becomes 1004, the ceiling is 4096, so start is 1 and count is
                // 1.
                count = ceiling / _bitmapBlockSize;
            }

            _logger.Trace("Written IOP to bitmap: offset bytes '{0}', length bytes '{1}' offset blocks '{2}' length blocks '{3}'", offset, length, start, count);

            // The lock serializes SetRange calls from concurrent writers; the range arithmetic
            // above needs no lock.
            lock (BitmapWriteLock)
            {
                _bitmap.SetRange(start, count, true);
            }

            return new Tuple<ulong, ulong>(start, count);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _disposed = true;
            }
        }
    }
}
