/*
 * Disposable reader over one data file that reads into buffers and copies data into a writer,
 * either by merge or by replication with progress reporting and cancellation.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Threading;
    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Contracts.Collections;

    public interface IO3EDataFileReader : IDisposable
    {
        ulong Size { get; }

        string DataFileName { get; }

        IO3EDataFile DataFile { get; }

        ulong Read(IBuffer<byte> buffer, ulong offset, ulong length);

        ulong Read(IBuffer buffer, ulong offset, ulong length);

        /// <summary>
        /// Ranged merge with separate source and target offsets; the overload below takes no range.
        /// </summary>
        void MergeTo(IO3EDataFileWriter targetWriter, ulong sourceOffset, ulong targetOffset, ulong length, CancellationToken cancellationToken);

        void MergeTo(IO3EDataFileWriter targetWriter, CancellationToken cancellationToken);

        /// <summary>
        /// progressCallback receives ulong values as replication proceeds, and replication can be
        /// stopped through the cancellation token.
        /// </summary>
        void ReplicateTo(IO3EDataFileWriter targetWriter,
            ulong sourceOffset,
            ulong targetOffset,
            ulong length,
            Action<ulong> progressCallback,
            CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle);

        /// <summary>
        /// Selects what to replicate with a bitmap and a block size instead of a single offset
        /// range.
        /// </summary>
        void ReplicateTo(IO3EDataFileWriter targetWriter,
            IBitmap bitmap,
            uint blockSize,
            Action<ulong> progressCallback,
            CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle);
    }
}
