namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// Provides data for the <see cref="IBufferedRpfsFile.WriteFailed" /> and <see cref="IBufferedRpfsFile.FlushFailed" /> events.
    /// </summary>
    public class BufferedRpfsFileWriteFailedEventArgs : EventArgs
    {
        #region Constructors, Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferedRpfsFileWriteFailedEventArgs" /> class.
        /// </summary>
        /// <param name="file">The file that was being written.</param>
        /// <param name="buffer">The buffer in which the written content is stored.</param>
        /// <param name="offset">The file offset of the write operation.</param>
        /// <param name="length">The length of the write operation.</param>
        /// <param name="exception">The error that occurred during the write operation.</param>
        public BufferedRpfsFileWriteFailedEventArgs(
            IRpfsFile file,
            IBuffer buffer,
            ulong offset,
            uint length,
            Exception exception)
        {
            // Exception may be null; nothing here checks it.
            File = file;
            Buffer = buffer;
            Offset = offset;
            Length = length;
            Exception = exception;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the file contents that were being written.
        /// </summary>
        public IRpfsFile File { get; private set; }

        /// <summary>
        /// Gets the buffer in which the written content is stored.
        /// </summary>
        public IBuffer Buffer { get; private set; }

        /// <summary>
        /// Gets the file offset of the write operation.
        /// </summary>
        public ulong Offset { get; private set; }

        /// <summary>
        /// Gets the length of the write operation.
        /// </summary>
        public uint Length { get; private set; }

        /// <summary>
        /// Gets the error that occurred during the write operation.
        /// </summary>
        public Exception Exception { get; private set; }

        #endregion
    }
}
