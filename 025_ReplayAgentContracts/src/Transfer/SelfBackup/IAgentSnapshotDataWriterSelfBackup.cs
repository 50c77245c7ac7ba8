using System;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Writes self-backup snapshot data and records in Bitmap which blocks were really written.
    /// Write does not flush; call Flush before readers use the data.
    /// </summary>
    public interface IAgentSnapshotDataWriterSelfBackup : IDisposable
    {
        /// <summary>
        /// Only blocks passed to Write are marked, so unmarked blocks are the sparse ones.
        /// </summary>
        IBitmap Bitmap { get; }
        // This method will write the non-sparse information and set
        // the bitmap for what blocks were actually written to the disk

        // ReSharper disable once XmlDocCommentAtTopLevel
        /// <summary>
        /// Write the supplied buffer to our snapshot output directory and set the bitmap to indicate this.
        /// 
        /// Note that this will not actually flush to disk.  For that, call Flush.
        /// </summary>
        /// <param name="data"> The data to write.</param>
        /// <param name="offset"> The offset to write the data at.</param>
        /// <param name="length"> The length of data to write.</param>
        void Write(IBuffer<byte> data, ulong offset, uint length);

        /// <summary>
        /// Flush any data which has not yet been flushed to disk.
        /// </summary>
        void Flush();

        /// <summary>
        /// Remove any storage associated with this failed transfer.
        /// </summary>
        void CleanupFailedTransfer();
    }
}
