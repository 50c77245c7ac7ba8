using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion readers.
    /// </summary>
    public interface IFileVersionRawReader : IFileVersionReaderBase, IFileVersionLock
    {
        /// <summary>
        /// Returns the size of the key stored with each record in this file version.
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Simple version of iops directly written to one block. 
        /// </summary>
        /// <param name="dataBuffer">Data buffer containing the record data</param>
        /// <param name="recordIds">Buffer where the record id (a pointer to the metadata region of the block) is stored</param>
        /// <param name="metadataBuffer">Record metadata containing the record state and record key</param>
        /// <returns>Number of bytes of data read</returns>
        Task<uint> StartReadRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordCount);

        /// <summary>
        /// Get the keys for the record ID's specified in the <code>recordsToRead</code> buffer. It will consume the first
        /// parameter <code>recordsToRead</code> and return the ownership of the buffer to the caller.
        /// </summary>
        /// <param name="recordsToRead">Buffer where the record id (a pointer to the metadata region of the block) is stored</param>
        /// <param name="keys">Buffer where the keys from the record metadata entries will be stored</param>
        Task StartReadKeys(IBuffer<ulong> recordsToRead, IBuffer<byte> keys, uint recordCount);

        /// <summary>
        /// Gets a list of all entries of the index block. If the mounted file version is on a modified file version or 
        /// modified file version that has child versions, the block will always be added as dirty.
        /// </summary>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries();

        /// <summary>
        /// Gets a list of index entries starting from <code>offset</code> until <code>offset + count</code>. If the 
        /// mounted file version is on a modified file version or modified image that has child versions, the block will 
        /// always be added as dirty.
        /// </summary>
        IList<ulong> GetIndexEntries(ulong offset, uint count);

        /// <summary>
        /// Read an index entry for the given block offsets.
        /// </summary>
        /// <param name="blockOffset">Offset of requested block</param>
        /// <param name="recordId">Identifier of metadata region of block (output)</param>
        void ReadIndexEntry(ulong blockOffset, out ulong recordId);
    }
}
