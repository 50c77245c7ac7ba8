using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Content of a write to a writable file: the range written and its compressed records.
    /// </summary>
    public struct CompressedDataInfo
    {
        public FileHandleId FileHandleId;

        public ulong OriginalDataOffset;

        public uint OriginalDataLength;

        public ITypedBuffer<byte> CompressedData;

        public uint CompressedDataLength;

        public ITypedBuffer<NasRecordMetadata> Metadata;
    }
}
