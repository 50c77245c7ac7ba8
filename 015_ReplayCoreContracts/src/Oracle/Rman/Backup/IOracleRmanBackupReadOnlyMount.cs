/*
 * Gives disposable read-only access to a mounted backup. Allocated blocks come back as a bitmap,
 * reads are started asynchronously into a caller buffer, and ChunkIop maps a byte range to a
 * sequence of offset and length pairs.
 */
using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    public interface IOracleRmanBackupReadOnlyMount : IDisposable
    {
        IOracleRmanBackup OracleRmanBackup { get; }
        ulong MaxBlockOffset { get; }

        IEnumerable<Tuple<ulong, uint>> ChunkIop(ulong byteOffset, uint byteLength);

        IBitmap GetAllocatedBlocks();

        Task StartRead(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);
    }
}
