using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Content of a missing blocks request: the records of the blocks and their deduplicated data.
    /// </summary>
    public struct WriteBlocksDataInfo
    {
        public ulong OperationId;

        public FileHandleId FileHandleId;

        public bool IsRetry;

        public NasRecordType RecordType;

        public ITypedBuffer<NasRecordMetadataDescriptor> RecordsMetadataNormal;

        public ITypedBuffer<NasUglyRecordMetadataDescriptor> RecordsMetadataUgly;

        public ITypedBuffer<DedupeBlockMetadata> DedupeBlocksMetadata;

        public ITypedBuffer<byte> Data;

        public uint DeduplicatedDataSize;
    }
}
