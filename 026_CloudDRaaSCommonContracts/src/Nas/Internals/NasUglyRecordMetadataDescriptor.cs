using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// A block of a file and the metadata of the record that holds it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasUglyRecordMetadataDescriptor
    {
        public BlockNumber BlockNumber;

        public NasUglyRecordMetadata RecordMetadata;

        public NasUglyRecordMetadata RecordMetadataProperty => RecordMetadata;
    }
}
