namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;
    using Containers.Contracts.Collections;

    /// <summary>
    /// Interface for bitmap writers
    /// </summary>
    public interface IBitmapWriter : IDisposable
    {
        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <value>The bitmap.</value>
        IBitmap Bitmap
        {
            // WriteIopToBitmap returns an offset and length pair for the aligned range, which need
            // not equal the range passed in.
            get;
        }

        /// <summary>
        /// Writes the iop to bitmap.
        /// </summary>
        /// <returns>Offsets and length of aligning IOP.</returns>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        Tuple<ulong, ulong> WriteIopToBitmap(ulong offset, ulong length);
    }
}
