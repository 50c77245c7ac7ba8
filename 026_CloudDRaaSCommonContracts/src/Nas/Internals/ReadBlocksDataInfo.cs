using System;
using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Answer to a read request: the metadata of the records read and their data.
    /// </summary>
    public struct ReadBlocksDataInfo : IDisposable
    {
        public NasRecordType RecordType;

        public ITypedBuffer<NasRecordMetadata> RecordsMetadataNormal;

        public ITypedBuffer<NasUglyRecordMetadata> RecordsMetadataUgly;

        public ITypedBuffer<NasRecordId> RecordIds;

        public ITypedBuffer<byte> Data;

        public void Dispose()
        {
            RecordsMetadataNormal?.Dispose();
            RecordsMetadataUgly?.Dispose();
            RecordIds?.Dispose();
            Data?.Dispose();
        }
    }
}
