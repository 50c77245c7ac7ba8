using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Metadata of a variable size record, stored as four records of a quarter of the block size each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasUglyRecordMetadata : INasRecordMetadata
    {
        public NasRecordMetadata Record0;

        public NasRecordMetadata Record1;

        public NasRecordMetadata Record2;

        public NasRecordMetadata Record3;

        public NasRecordMetadata[] Records => new[] { Record0, Record1, Record2, Record3 };

        public uint CompressedSize => Record0.CompressedSize + Record1.CompressedSize + Record2.CompressedSize + Record3.CompressedSize;

        public uint CompressedSizeProperty => CompressedSize;
    }
}
