namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;

    using Replay.Common.O3E.Phantom.Implementation.Internal;

    /// <summary>
    /// Conversions between records with their metadata and on-disk blocks.
    /// </summary>
    public static class O3EDataHelpers
    {
        /// <summary>
        /// Combines blocksCount records and their metadata into blocks of O3EConstants.BlockSize.
        /// </summary>
        public static void DataBufferFromRawDataAndMetadata(IntPtr rawData, IntPtr metadata, IntPtr outData, uint blocksCount)
        {
            NativeMethods.O3EAPI_DataBufferFromRawDataAndMetadata(rawData, metadata, outData, blocksCount);
        }
    }
}
