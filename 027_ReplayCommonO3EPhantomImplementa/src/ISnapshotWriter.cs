namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;
    using Containers.Contracts.Buffers;

    /// <summary>
    /// Interface for snapshot writers.
    /// </summary>
    public interface ISnapshotWriter : IDisposable
    {
        /// <summary>
        /// Gets file name, where data will be receiver.
        /// </summary>
        /// <value>The name of the snapshot file.</value>
        string SnapshotFileName
        {
            // The Write overloads take a byte offset and byte length. WriteRaw takes a block
            // offset and a block count, so mixing the two up misplaces data.
            get;
        }

        /// <summary>
        /// Gets snapshot file scid.
        /// </summary>
        /// <value>The SCID of the snapshot file origin.</value>
        ulong SnapshotFileScid
        {
            // Numeric id of the origin, exposed alongside the name. Flush is documented to also
            // close the file, and nothing here says that writes may follow it.
            get;
        }

        /// <summary>
        /// Writes data to <see cref="SnapshotFileName"/>.
        /// </summary>
        /// <param name="data">Data to be written.</param>
        /// <param name="offset">Offset in file.</param>
        /// <param name="length">Data length.</param>
        void Write(IBuffer<byte> data, ulong offset, uint length);

        /// <summary>
        /// Writes data to <see cref="SnapshotFileName"/>.
        /// </summary>
        /// <param name="data">Data to be written.</param>
        /// <param name="offset">Offset in file.</param>
        /// <param name="length">Data length.</param>
        void Write(IBuffer data, ulong offset, uint length);

        /// <summary>
        /// Writes the data already in the block format.
        /// </summary>
        /// <param name="data">Data to be written.</param>
        /// <param name="blockOffset">Offset for the blocks in file.</param>
        /// <param name="blockLength">The count of the blocks.</param>
        void WriteRaw(IBuffer data, ulong blockOffset, uint blockLength);

        /// <summary>
        /// Writes the data already in the block format.
        /// </summary>
        /// <param name="data">Data to be written.</param>
        /// <param name="blockOffset">Offset for the blocks in file.</param>
        /// <param name="blockLength">The count of the blocks.</param>
        void WriteRaw(IBuffer<byte> data, ulong blockOffset, uint blockLength);

        /// <summary>
        /// Flushes file contents and closes it.
        /// </summary>
        void Flush();
    }
}
