using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// A stored record: its identifier and its metadata.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasRecordRawMetadata
    {
        public NasRecordId RecordId;

        public NasRecordMetadata Metadata;
    }
}
