namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// Provides data for the <see cref="IBufferedRpfsFile.WriteCompleted" /> and <see cref="IBufferedRpfsFile.FlushCompleted" /> events.
    /// </summary>
    public class BufferedRpfsFileWriteCompletedEventArgs : EventArgs
    {
        #region Constructors, Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferedRpfsFileWriteCompletedEventArgs" /> class.
        /// </summary>
        /// <param name="file">The file that was written.</param>
        /// <param name="buffer">The buffer that held the written content.</param>
        /// <param name="offset">The file offset of the write.</param>
        /// <param name="length">The length of the write.</param>
        public BufferedRpfsFileWriteCompletedEventArgs(
            IRpfsFile file,
            IBuffer buffer,
            ulong offset,
            uint length)
        {
            // Values are stored as given without null or range checks; Offset plus Length
            // describes the written span.
            File = file;
            Buffer = buffer;
            Offset = offset;
            Length = length;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the file that was written.
        /// </summary>
        public IRpfsFile File { get; private set; }

        /// <summary>
        /// Gets the buffer that held the written content.
        /// </summary>
        public IBuffer Buffer { get; private set; }

        /// <summary>
        /// Gets the file offset of the write.
        /// </summary>
        public ulong Offset { get; private set; }

        /// <summary>
        /// Gets the length of the write.
        /// </summary>
        public uint Length { get; private set; }

        #endregion
    }
}
