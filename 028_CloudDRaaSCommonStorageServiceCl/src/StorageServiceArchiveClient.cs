/*
 * Adds to the replication client a read that returns a file's raw record data together with record
 * ids and per-record metadata. The requested range is widened to block alignment, the reply stream
 * is parsed by the stream composer, and the bytes received are added to the handle's stats.
 */
using System.Threading;
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public class StorageServiceArchiveClient : StorageServiceReplicationClient, IStorageServiceArchiveClient
    {
        public StorageServiceArchiveClient(IRequestResponseStreamComposer streamComposer, IStorageServiceCommunicationClient storageServiceCommunicationClient,
            IMemoryAllocator memoryAllocator, ClientId clientId)
            : base(streamComposer, storageServiceCommunicationClient, memoryAllocator, clientId)
        {
        }

        public unsafe void ReadFile(IReadFileHandle fileHandle, ulong offset, uint length,
            out ITypedBuffer<NasRecordMetadata> normalMetadata, out ITypedBuffer<NasUglyRecordMetadata> uglyMetadata,
            out ITypedBuffer<NasRecordId> recordIds, out ITypedBuffer<byte> data)
        {
            // Only one of the two metadata outputs gets set, chosen by the reply's record type;
            // the other stays null.
            normalMetadata = null;
            uglyMetadata = null;

            uint alignedLength;
            ulong alignedOffset;
            // The returned data covers the aligned range and is not trimmed back to offset and
            // length, so callers get whole blocks.
            DataExtensions.GetAlignedOffsetAndLength(offset, length, out alignedOffset, out alignedLength, fileHandle.BlockSize);

            using (var stream = StorageServiceCommunicationClient.ReadFile(fileHandle.FileHandleId, alignedOffset, alignedLength, includeRecordIds: true))
            {
                var readFileAnswer = StreamComposer.ParseReadBlocksDataStream(stream);
                // An empty reply leaves all four outputs null and disposes the parsed answer,
                // since none of its buffers are handed out.
                if (readFileAnswer.Data.ElementCount == 0)
                {
                    recordIds = null;
                    data = null;

                    readFileAnswer.Dispose();

                    return;
                }

                // From here on the buffers go to the caller; the answer is disposed only if the
                // stats step throws.
                data = readFileAnswer.Data;
                recordIds = readFileAnswer.RecordIds;
                var nasRecordType = readFileAnswer.RecordType;

                try
                {
                    long received;
                    if (nasRecordType == NasRecordType.Normal)
                    {
                        normalMetadata = readFileAnswer.RecordsMetadataNormal;
                        // Received counts each metadata and record-id element at its struct size,
                        // plus one byte per data element.
                        received = normalMetadata.ElementCount * sizeof(NasRecordMetadata) + recordIds.ElementCount * sizeof(NasRecordId) + data.ElementCount;
                    }
                    else
                    {
                        uglyMetadata = readFileAnswer.RecordsMetadataUgly;
                        received = uglyMetadata.ElementCount * sizeof(NasUglyRecordMetadata) + recordIds.ElementCount * sizeof(NasRecordId) + data.ElementCount;
                    }

                    // Interlocked keeps the addition atomic when several reads share the same
                    // handle's stats.
                    Interlocked.Add(ref fileHandle.Stats.BytesReceived, received);
                }
                catch
                {
                    // This frees every buffer of the answer, including those already assigned to
                    // the out parameters, before rethrowing.
                    readFileAnswer.Dispose();
                    throw;
                }
            }
        }
    }
}
