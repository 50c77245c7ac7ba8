/*
 * A disposable, seekable stream with a length, byte-array reads and writes, and copying into a
 * FileStream. DiffExtents lists extents as start and length pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface ISparseStream : IDisposable
    {
        long Length { get; }

        IEnumerable<IStreamExtent> DiffExtents { get; }

        int Read(byte[] buffer, int offset, int count);

        long Seek(long offset, SeekOrigin origin);

        void CopyTo(FileStream stream);

        void Write(byte[] buffer, int offset, int count);
    }
}
