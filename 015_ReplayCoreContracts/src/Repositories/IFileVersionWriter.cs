using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion writer.
    /// 
    /// A file version writer provides write access to a file version. Before a file version reader can be used it must
    /// lock the file version. This is necessary to prevent the file version to be deleted while the file version is
    /// opened for write.
    /// 
    /// The writer maintains a iops list similar to a file version builder. Initially the iops list is empty.
    ///
    /// The writer puts requests in the iops list up to the user given limit IFileVersionWriter::SetMaxIopsToLogicalDisk and 
    /// IFileVersionWriter::SetMaxIopsPerBufferSizeKib. Once the requested io have been queued the application waits until writes
    /// have finished. The number of active iops may drop below the limit. Then new write can be queued in the iops 
    /// list up to the limit again. Note, when a file version already has child versions, writes will only take effect
    /// in the current writer instance. Child versions will still reference the old (unchanged) data, while reader opening
    /// the current version will load the new (changed) data.
    /// 
    /// 
    /// The writer handles the meta data splitting when the data written spans multiple meta data regions. From the point of
    /// the writer there is not extra meta data region.
    /// </summary>
    public interface IFileVersionWriter : IFileVersionLock, IDisposable
    {
        /// <summary>
        /// Functions starts a write IO on a dummy image. The data buffer is consumed by the function and the ownership
        /// must be released by the caller.
        /// </summary>
        /// <param name="dataBuffer">The dataBuffer to write into the virtual disk.</param>
        /// <param name="byteOffset">Offset in the snapshot (dual view)</param>
        /// <param name="byteLength">Length of io starting at byteOffset.</param>
        /// <returns>A task that can be used synchronization by the caller.</returns>
        Task StartWrite(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);

        /// <summary>
        /// Functions synchronizes outstanding write operations and commits all changes made to the file version.
        /// </summary>
        void Flush();

        /// <summary>
        /// The file version being written into by this writer instance.
        /// </summary>
        IFileVersion Version { get; }
    }
}
