/*
 * A disposable open file that reads and writes by offset and length and copies ranges to another
 * file by replication or merge, with cancellation.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Contracts.Collections;

    public interface IO3EFile : IDisposable
    {
        string Name { get; }

        string FullPath { get; }

        ulong Size { get; }

        IO3EDirectory ParentDirectory { get; }

        void Delete();

        void Flush();

        void Rename(string fullPath);

        /// <summary>
        /// Both read overloads default to Medium priority and read-ahead On, which is also
        /// ReadAheadConf.Normal.
        /// </summary>
        ulong Read(IBuffer buffer, ulong offset, ulong length, ReadPriority priority = ReadPriority.Medium, ReadAheadConf readAhead = ReadAheadConf.On);

        ulong Read(byte[] buffer, ulong offset, ulong length, ReadPriority priority = ReadPriority.Medium, ReadAheadConf readAhead = ReadAheadConf.On);

        /// <summary>
        /// Writes take an IBuffer or a byte array with the same offset and length arguments.
        /// </summary>
        void Write(IBuffer buffer, ulong offset, ulong length);

        void Write(byte[] buffer, ulong offset, ulong length);

        void ReplicateToFile(IO3EFile targetFile,
            ulong sourceOffset,
            ulong targetOffset,
            ulong length,
            Action<ulong> progressCallback,
            System.Threading.CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle);

        /// <summary>
        /// Bitmap form: chooses what to replicate from a bitmap and a block size, not from offsets.
        /// </summary>
        void ReplicateToFile(IO3EFile targetFile,
            IBitmap bitmap,
            uint blockSize,
            Action<ulong> progressCallback,
            System.Threading.CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle);

        /// <summary>
        /// Whole-file merge; the overload below restricts it to a length taken from separate source
        /// and target offsets.
        /// </summary>
        void MergeToFile(IO3EFile targetFile, System.Threading.CancellationToken cancellationToken);

        void MergeToFile(IO3EFile targetFile, ulong sourceOffset, ulong targetOffset, ulong length, System.Threading.CancellationToken cancellationToken);
    }
}
