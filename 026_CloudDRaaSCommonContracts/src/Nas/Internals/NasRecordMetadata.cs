using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Metadata of one record: its size once processed for storage, its original size (zero for a
    /// record that holds no data) and the checksum of its original data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasRecordMetadata : INasRecordMetadata
    {
        public uint CompressedSize;

        public uint OriginalSize;

        public uint Checksum;

        public uint CompressedSizeProperty => CompressedSize;
    }
}
