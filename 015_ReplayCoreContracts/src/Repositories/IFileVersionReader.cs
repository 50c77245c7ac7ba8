using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion readers.
    /// 
    /// A file version reader provides read from and the file version. Before a file version reader can be used it must
    /// lock the file version. This is necessary to prevent the file version to be deleted while a reader has the file 
    /// version open.
    /// 
    /// The reader maintains a iops list similar to a volume image writer. Initially the iops list is empty.
    ///
    /// The read puts requests in the iops list up to the user given limit IFileVersionReader::SetMaxIopsToLogicalDisk and 
    /// IFileVersionReader::SetMaxIopsPerBufferSizeKib. Once the requested io have been queued the application waits until 
    /// reads have finished. The number of active iops may drop below the limit. Then new reads can be queued in the iops 
    /// list up to the limit again.
    /// 
    /// The reader handles the meta data splitting when the data read spans multiple meta data regions. From the point of
    /// the reader there is not extra meta data region.
    /// </summary>
    public interface IFileVersionReader : IFileVersionReaderBase, IFileVersionLock
    {
        ///<summary>
        /// Chunk an IO into many IOs so it does not cross a 2GB block boundary.
        /// </summary>
        /// <param name="byteOffset">Offset in the disk (logical view)</param>
        /// <param name="byteLength">Length of io starting at <code>byteOffset</code>.</param>
        /// <returns>List of byte offsets and byte lengths the original io needs to be chunked to not cross 2GB block
        /// boundaries</returns>
        IEnumerable<Tuple<ulong,uint>> ChunkIop(ulong byteOffset, uint byteLength);

        /// <summary>
        /// Simple Version of iops directly written to a one block.
        /// </summary>
        /// <param name="dataBuffer">Buffer to copy data in</param>
        /// <param name="byteOffset">Offset in the snapshot (dual view)</param>
        /// <param name="byteLength">Length of io starting at byteOffset.</param>
        ///<return>Asynchronous task</return>
        Task StartRead(IBuffer<Byte> dataBuffer, ulong byteOffset, uint byteLength);
    }
}
