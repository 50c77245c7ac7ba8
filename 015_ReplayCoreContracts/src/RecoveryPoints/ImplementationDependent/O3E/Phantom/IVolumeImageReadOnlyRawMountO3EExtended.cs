/*
 * Extends the raw read-only mount with a bulk read that fills record data, metadata, block offsets
 * and dedupe keys in one call, carrying a context from call to call.
 */
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.DedupeVolumeManager;
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom
{
    public interface IVolumeImageReadOnlyRawMountO3EExtended : IVolumeImageReadOnlyRawMount
    {
        /// <summary>
        /// blocksBufferOffsets maps a block to a pair of uint values; context is passed by ref, so
        /// the implementation may replace it between calls.
        /// </summary>
        void ReadRecordsDataAndMetadata(IBuffer<byte> data, IBuffer<RecordMetadata> metadata, IBuffer<ulong> blockOffsets, IBuffer<DedupeKey> dedupeKeys,
            IDictionary<ulong, Tuple<uint, uint>> blocksBufferOffsets, uint recordsCount, ref IReadRecordsDataAndMetadataContext context);

        /// <summary>
        /// Same read, with an allocation bitmap supplied by the caller.
        /// </summary>
        void ReadRecordsDataAndMetadata(IBuffer<byte> data, IBuffer<RecordMetadata> metadata, IBuffer<ulong> blockOffsets, IBuffer<DedupeKey> dedupeKeys,
            IDictionary<ulong, Tuple<uint, uint>> blocksBufferOffsets, uint recordsCount, IBitmap allocationBitmap, ref IReadRecordsDataAndMetadataContext context);
    }
}
