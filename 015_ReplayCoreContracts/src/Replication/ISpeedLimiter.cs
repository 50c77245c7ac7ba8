/*
 * Declares a single contract for writing part of a byte buffer to a given stream.
 */
using System.IO;

namespace Replay.Core.Contracts.Replication
{
    public interface ISpeedLimiter
    {
        /// <summary>
        /// Offset and count select the buffer slice, as in Stream.Write.
        /// </summary>
        void Write(Stream stream, byte[] buffer, int offset, int count);
    }
}
