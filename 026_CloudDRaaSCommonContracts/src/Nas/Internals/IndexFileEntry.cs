using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Entry of a file index: the record that holds a block and its metadata.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IndexFileEntry
    {
        public NasRecordId RecordId;

        public NasRecordMetadata RecordMetadata;
    }
}
