using System;

using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;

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

        ulong CalculateBogusRecordIdFromRecordMetadata(DvmRecordMetadata recordMetadata);

        /// <summary>
        /// Creates metadata for a data block so that the record id can later be derived from that
        /// metadata alone.
        /// </summary>
        DvmRecordMetadata CreateBogusRecordMetadataForDataBlock(IBuffer<byte> dataBlock);

        //
        // Like the above, but operates on raw data pointer + length
        //

        DvmRecordMetadata CreateBogusRecordMetadataForDataBlock(IntPtr dataBlock, uint length);
    }
}
