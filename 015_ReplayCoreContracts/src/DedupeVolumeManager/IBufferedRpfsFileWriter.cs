namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// This write operation should be used for sequential operations that write large blocks
    /// and are relatively small in number. This write operation writes either block aligned
    /// block sizes of data or block aligned ending chunks of data from unaligned block pieces
    /// or short running totals of the remaining overflow buffer space. Upon completion, the
    /// remaining data buffers owned by this write operation are written until the entire
    /// operation is completed.
    /// </summary>
    public interface IBufferedRpfsFileWriter : IDisposable
    {
        /// <summary>
        /// Completion and failure are reported through these events rather than by the write calls,
        /// so handlers must be attached before writing.
        /// </summary>
        event EventHandler<BufferedRpfsFileWriteCompletedEventArgs> WriteCompleted;
        event EventHandler<BufferedRpfsFileWriteFailedEventArgs> WriteFailed;

        /// <summary>
        /// Offsets and lengths are in bytes; Zero takes a 64-bit length while Write takes a 32-bit
        /// one per call.
        /// </summary>
        void Zero(ulong byteOffset, ulong byteLength);
        void Write(IBuffer dataBuffer, ulong byteOffset, uint byteLength);
        /// <summary>
        /// Bypasses the writer's owned buffer; Flush writes out whatever buffered data remains.
        /// </summary>
        void WriteUnbuffered(IBuffer dataBuffer, ulong byteOffset, uint byteLength);
        void Flush();
    }
}
