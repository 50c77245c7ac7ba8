/*
 * Two-step deduplicated write. First the caller sends block offsets, record ids and dedupe keys,
 * and gets back an operation id and the blocks the server lacks. Then it uploads only those
 * blocks' data and metadata under that id. The two write overloads differ only in record metadata
 * type.
 */
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IStorageServiceReplicationClient : IStorageServiceClient
    {
        
        void SendKeysAndReturnMissing(IWriteFileHandle fileHandle, ulong[] blockOffsets, ulong[] recordIds,
            byte[] dedupeKeys, out ulong operationId, out MissingBlockInfo[] missingBlocksInfo);

        void WriteMissingBlocks(IWriteFileHandle fileHandle, ulong operationId,
            MissingBlockInfo[] missingBlocks, byte[] data, NasUglyRecordMetadata[] recordMetadatas);

        void WriteMissingBlocks(IWriteFileHandle fileHandle, ulong operationId,
            MissingBlockInfo[] missingBlocks, byte[] data, NasRecordMetadata[] recordMetadatas);
    }
}
