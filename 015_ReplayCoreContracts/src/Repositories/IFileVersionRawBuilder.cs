using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion builders.
    /// </summary>
    public interface IFileVersionRawBuilder : IFileVersionBuilderBase
    {
        /// <summary>
        /// Start writing index entries and data directly to the newly created file version.
        /// Caller must ensure the write operation does not cause to exceed the capacity of the file version. If one 
        /// index entry has been written multiple times, the content is determined by the last write request. It will 
        /// consume the SegmentedBuffer parameters and return the ownership of the buffers to the caller.
        /// </summary>
        /// <param name="data">Data buffer containing the record data</param>
        /// <param name="blockOffsets">Buffer where the block offsets are stored</param>
        /// <param name="meta">Record metadata for each record</param>
        /// <param name="recordCount">number of record to write</param>
        Task StartWrite(IBuffer<byte> data, IBuffer<ulong> blockOffsets, IBuffer<RecordMetadata> meta, uint recordCount);

        /// <summary>
        /// Start write block record identifiers of all of the blocks to the end of the index file. It will consume the first
        /// parameter <code>recordIds</code> and return the ownership of the buffer to the caller.
        /// </summary>
        /// <param name="recordIds">Buffer where the record id (a pointer to the metadata region of the block) is stored</param>
        /// <param name="blockOffsets">offset of the blocks in the file version that will get the referenced record data</param>
        Task StartWriteRecordIds(IBuffer<ulong> recordIds, IBuffer<ulong> blockOffsets, uint recordCount);

        /// <summary>
        /// Start writing the records identified by their keys to the blocks at the given offsets.
        /// </summary>
        /// <param name="recordKeys">Buffer where the record keys are stored</param>
        /// <param name="blockOffsets">Offsets of the blocks in the file version that will get the records</param>
        /// <param name="recordState">State of each record</param>
        /// <param name="cacheMissCallback">Callback invoked for records that were not found</param>
        /// <param name="recordCount">number of records to write</param>
        Task StartWriteKeys<T>(IBuffer<byte> recordKeys, IBuffer<ulong> blockOffsets, IBuffer<T> recordState, Action<ulong, T, int> cacheMissCallback, uint recordCount) where T : struct;
    }
}
