using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion builders.
    /// </summary>
    public interface IFileVersionBuilder : IFileVersionBuilderBase
    {
        /// <summary>
        /// Start write to the newly created file version, within one block. Caller must ensure the write operation does not
        /// cause to exceed the capacity of the file version. If one block has been written multiple times, the content is
        /// determined by the last write request. It function will consume the buffer SegmentedBuffer and return 
        /// the ownership of the buffer to the caller.
        /// Caller must ensure that <code>blockOffset</code> and <code>blockLength</code> must not overlap the other 
        /// requested block offset and block length. Otherwise the blocks that were requested concurrently could be
        /// corrupted.
        /// </summary>
        /// <param name="data">Data buffer to write on one block</param>
        /// <param name="blockOffset">offset within the block</param>
        /// <param name="blockLength">length of block io</param>
        Task StartWrite(IBuffer<byte> data, ulong blockOffset, uint blockLength);

        /// <summary>
        /// Start write all of the blocks with the record id that was found in the parent file version. Caller must ensure that multiple write
        /// io don't lock the same index block. It will not consume the parameter <code>recordIds</code>: caller must release this after process. 
        /// </summary>
        /// <param name="recordIds">Buffer where the record id (a pointer to the metadata region of the block) is stored</param>
        /// <param name="blockOffset">The offset of the first index entry to write. Callers must translate block offsets to indexEntry
        /// offsets first before calling this function.</param>
        /// <param name="blockLength">Total number of index entries including the index entry at blockOffset</param>
        Task StartWriteRecordIds(IBuffer<ulong> recordIds, ulong blockOffset, ulong blockLength);

        /// <summary>
        /// Start write to a new file version, within one block. Caller must ensure the write operation does not
        /// cause to exceed the capacity of the file version. If one block has been written multiple times, the content is 
        /// determined by the last write request. This functions reads the parent file version's index to retrieve 
        /// the requested blocks. It will be willing to read the disk index when possible, but it only exists for block 
        /// file version. For snapshots that are build to target all blocks must stay in the buffer manager's cache. Caller must 
        /// ensure that multiple write io don't lock the same index block. It will not consume the parameter <code>recordIds</code>: caller 
        /// must release this after process.
        /// </summary>
        /// <param name="recordIds">Buffer where the record id (a pointer to the metadata region of the block) is stored</param>
        /// <param name="blockOffset">The offset of the first index entry to write. Callers must translate block offsets to indexEntry
        /// offsets first before calling this function.</param>
        /// <param name="blockLength">Total number of index entries including the index entry at blockOffset</param>
        Task StartWriteRecordIdsAndIncrementRefs(IBuffer<ulong> recordIds, ulong blockOffset, ulong blockLength);
    }
}
