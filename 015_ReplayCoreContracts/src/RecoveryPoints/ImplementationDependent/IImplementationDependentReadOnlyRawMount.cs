using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// IImplementationDependentReadOnlyRawMount
    /// </summary>
    public interface IImplementationDependentReadOnlyRawMount : IDisposable
    {
        /// <summary>
        /// Returns maximum possible block offset value
        /// </summary>
        ulong MaxBlockOffset { get; }

        /// <summary>
        /// Gets the key size
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Reads raw records for specific record ids
        /// </summary>
        Task<uint> StartReadRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordCount);

        /// <summary>
        /// Reads record keys
        /// </summary>
        Task StartReadKeys(IBuffer<ulong> recordsToRead, IBuffer<byte> keys, uint recordCount);

        /// <summary>
        /// Gets allocated blocks
        /// </summary>
        IBitmap GetAllocatedBlocks();

        /// <summary>
        /// Gets all blocks used
        /// </summary>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries();

        /// <summary>
        /// Gets blocks with minimal entries in
        /// </summary>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries(uint minimalEntriesInBlock);

        /// <summary>
        /// Gets index entries starting at offset
        /// </summary>
        IList<ulong> GetIndexEntries(ulong offset, uint count);

        /// <summary>
        /// Reads the record id of a block
        /// </summary>
        void ReadIndexEntry(ulong blockOffset, out ulong recordId);
    }
}
