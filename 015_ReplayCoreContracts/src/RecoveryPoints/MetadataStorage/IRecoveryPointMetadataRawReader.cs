/*
 * Read side of a raw metadata entry, returned by OpenMetadataEntryRaw; its calls mirror the raw
 * reads of the read-only raw mount.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    public interface IRecoveryPointMetadataRawReader : IDisposable
    {
        IBitmap GetAllocatedBlocks();
        /// <summary>
        /// Each tuple pairs two ulong values describing a used block, as in the raw mount's
        /// GetIndexEntries.
        /// </summary>
        IEnumerable<Tuple<ulong, ulong>> GetIndexEntries();
        Task StartReadKeys(IBuffer<ulong> recordsToRead, IBuffer<byte> keys, uint recordCount);
        Task<uint> StartReadRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordCount);
    }
}
