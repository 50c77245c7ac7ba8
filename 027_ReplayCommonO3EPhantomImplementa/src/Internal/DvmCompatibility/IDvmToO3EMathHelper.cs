using System;

using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.DvmCompatibility
{
    /// <summary>
    /// Builds Dvm compatible record ids and metadata for O3E data blocks.
    /// </summary>
    public interface IDvmToO3EMathHelper
    {
        //
        // Dvm record id is calculated from record metadata, not from the record contents
        //

        ulong CalculateBogusRecordIdFromRecordMetadata(RecordMetadata recordMetadata);

        /// <summary>
        /// Creates metadata for a data block so that the record id can later be derived from that
        /// metadata alone.
        /// </summary>
        RecordMetadata CreateBogusRecordMetadataForDataBlock(IBuffer<byte> dataBlock);

        //
        // Like the above, but operates on raw data pointer + length
        //

        RecordMetadata CreateBogusRecordMetadataForDataBlock(IntPtr dataBlock, uint length);
    }
}
