/*
 * Recovery point file system on a volume. It creates files by size, opens them by id, or opens a
 * buffered writer over a write buffer that the caller supplies.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    using Replay.Common.Containers.Contracts.Buffers;

    public interface IRecoveryPointFileSystem : IDisposable
    {
        ulong MaxFileSize { get; }
        ulong DataBlockSize { get; }
        ulong InodeBlockSize { get; }

        IRpfsFile Create(ulong size);
        IRpfsFile Open(ulong fileId);
        IBufferedRpfsFileWriter OpenWriter(ulong fileId, IBuffer writeBuffer);
    }
}
