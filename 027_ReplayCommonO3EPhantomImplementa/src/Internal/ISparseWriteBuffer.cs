/*
 * Offset/length reads and writes through raw pointers, plus Flush, with disposal required.
 */
using System;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public interface ISparseWriteBuffer : IDisposable
    {
        void Write(UInt64 offset, UInt32 length, IntPtr buffer);
        void Read(UInt64 offset, UInt32 length, IntPtr buffer);
        void Flush();
    }
}
