/*
 * Extends the replication client with a ranged read through a read handle. The read returns normal
 * and ugly record metadata, record ids and raw bytes as four separate typed buffers.
 */
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IStorageServiceArchiveClient : IStorageServiceReplicationClient
    {
        /// <remarks>Caller should dispose metadatas and data returned in IBuffer containers</remarks>
        void ReadFile(IReadFileHandle fileHandle, ulong offset, uint length,
            out ITypedBuffer<NasRecordMetadata> normalMetadata, out ITypedBuffer<NasUglyRecordMetadata> uglyMetadata,
            out ITypedBuffer<NasRecordId> recordIds, out ITypedBuffer<byte> data);
    }
}
