using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// A block of a file and the metadata of the record that holds it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasRecordMetadataDescriptor
    {
        public BlockNumber BlockNumber;

        public NasRecordMetadata RecordMetadata;

        public NasRecordMetadata RecordMetadataProperty => RecordMetadata;
    }
}
