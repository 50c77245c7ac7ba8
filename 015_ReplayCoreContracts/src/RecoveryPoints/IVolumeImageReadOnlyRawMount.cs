using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.Replication.VolumeImage;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{

    /// <summary>
    /// Represents the volume image for read only with full raw acces to the data
    /// </summary>
    public interface IVolumeImageReadOnlyFullRawMount : IVolumeImageReadOnlyRawMount
    {
        /// <summary>
        /// Looks up which record id backs the given block offset in the index. The result is
        /// returned through the out parameter.
        /// </summary>
        void ReadIndexEntry(ulong blockOffset, out ulong recordId);
    }

    /// <summary>
    ///  Represents a volume image after read ony mount
    /// </summary>
    public interface IVolumeImageReadOnlyMount : IVolumeImageMount
    {
        /// <summary>
        /// Starts reading
        /// </summary>
        /// <param name="dataBuffer"></param>
        /// <param name="byteOffset"></param>
        /// <param name="byteLength"></param>
        /// <returns></returns>
        Task StartRead(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);
    }

    /// <summary>
    /// Read-only mount that covers only the epochs between a start epoch and a current epoch.
    /// </summary>
    public interface IVolumeImageReadOnlyPartialMount : IVolumeImageReadOnlyMount
    {
        /// <summary>
        /// Returns the blocks that changed within the mounted epoch range.
        /// </summary>
        IBitmap GetChangedBlocks();
    }

    /// <summary>
    /// Represents the volume image for read only, supports raw block data reads
    /// </summary>
    public interface IVolumeImageReadOnlyRawMount : IVolumeImageMount, IReplicationDataProvider
    {
        /// <summary>
        /// Gets the key size
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Sends volume image data for specifc record ids
        /// </summary>
        /// <param name="dataBuffer"></param>
        /// <param name="recordIds"></param>
        /// <param name="metadataBuffer"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        Task<uint> StartReadRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordCount);

        /// <summary>
        /// Reads record keys, omits records with holes
        /// Count of records with holes = recordCount - keys.Length
        /// </summary>
        /// <param name="recordsToRead"></param>
        /// <param name="keys"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        Task StartReadKeys(IBuffer<ulong> recordsToRead, IBuffer<byte> keys, uint recordCount);

        /// <summary>
        /// Gets all blocks used
        /// </summary>
        /// <returns></returns>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries();

        /// <summary>
        /// Gets blocks with minima entries in
        /// </summary>
        /// <returns></returns>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries(uint minimalEntriesInBlock);
    }
}
