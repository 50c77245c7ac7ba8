/*
 * Implements the deduplicated replication write on top of the base storage client.
 * SendKeysAndReturnMissing creates an operation id and packs each block's dedupe key and offsets
 * into descriptors. It sends them through the stream composer and communication client inside
 * WithRetry, then maps the server's missing-block reply back to the caller's record ids.
 * WriteMissingBlocks then sends metadata and data for those blocks under the same operation id.
 * Both paths add to the handle's Stats byte counters atomically with Interlocked.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Logging;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public class StorageServiceReplicationClient : StorageServiceClient, IStorageServiceReplicationClient
    {
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Byte size of one NasDedupeKey; dedupeKeys is a flat byte array holding one key of this
        /// size per block.
        /// </summary>
        private static readonly int DedupeKeySize = Marshal.SizeOf<NasDedupeKey>();

        /// <summary>
        /// All dependencies go to the base client, with a zero TimeSpan for its final parameter.
        /// </summary>
        public StorageServiceReplicationClient(IRequestResponseStreamComposer streamComposer, IStorageServiceCommunicationClient storageServiceCommunicationClient,
            IMemoryAllocator memoryAllocator, ClientId clientId)
            : base(streamComposer, storageServiceCommunicationClient, memoryAllocator, clientId, default(TimeSpan))
        {
        }

        public void SendKeysAndReturnMissing(IWriteFileHandle fileHandle, ulong[] blockOffsets, ulong[] recordIds, byte[] dedupeKeys, out ulong operationId, out MissingBlockInfo[] missingBlocksInfo)
        {
            // A new id is generated per call and handed back so the matching WriteMissingBlocks
            // call can refer to the same exchange.
            operationId = GenerateOperationId();

            SendKeysAndReturnMissingInternal(fileHandle, operationId, blockOffsets, recordIds, dedupeKeys, out missingBlocksInfo);
        }

        public void WriteMissingBlocks(IWriteFileHandle fileHandle, ulong operationId, MissingBlockInfo[] missingBlocks, byte[] data, NasUglyRecordMetadata[] recordMetadatas)
        {
            WriteMissingBlocksInternal(fileHandle, operationId, missingBlocks, data, recordMetadatas);
        }

        public void WriteMissingBlocks(IWriteFileHandle fileHandle, ulong operationId, MissingBlockInfo[] missingBlocks, byte[] data, NasRecordMetadata[] recordMetadatas)
        {
            WriteMissingBlocksInternal(fileHandle, operationId, missingBlocks, data, recordMetadatas);
        }

        private unsafe void SendKeysAndReturnMissingInternal(IWriteFileHandle fileHandle, ulong operationId, ulong[] blockOffsets,
            ulong[] recordIds, byte[] dedupeKeys, out MissingBlockInfo[] missingBlocksInfo)
        {
            // Requires exactly one key per offset and per record id. Example: if a key took 16
            // bytes, 3 offsets and 3 record ids need 48 bytes, and 47 or 64 bytes throws.
            if (dedupeKeys.Length != blockOffsets.Length * DedupeKeySize || dedupeKeys.Length != recordIds.Length * DedupeKeySize)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "Send keys and return missing failed. DedupeKeys size must be equal (missingBlocks.Length * recordSize)");
                Logger.Error(errorMessage);
                throw new ArgumentOutOfRangeException(nameof(dedupeKeys), errorMessage);
            }

            // The explicit cast throws InvalidCastException for any IWriteFileHandle that is not a
            // RemoteFileHandle.
            var handle = (RemoteFileHandle)fileHandle;
            // Only Create-mode handles accept new data; handles in any other mode are rejected
            // before anything is sent.
            if (handle.Mode != FileHandleMode.Create)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "File '{0}' opened in mode '{1}' that does not support writing new data", 
                    handle.FileHandleId.Name, handle.Mode);
                Logger.Error(errorMessage);
                throw new InvalidOperationException(errorMessage);
            }

            // By the length check above, count also equals blockOffsets.Length.
            var count = recordIds.Length;
            var blockDescriptors = new BlockDescriptor[count];
            // Pinning lets the bytes be read as NasDedupeKey values through a raw pointer, which
            // is valid only inside this using block.
            using (var buffer = dedupeKeys.Pin())
            {
                for (var i = 0; i < count; i++)
                {
                    ref var blockDescriptor = ref blockDescriptors[i];

                    // Key i is the one occupying bytes i*DedupeKeySize up to
                    // (i+1)*DedupeKeySize-1.
                    blockDescriptor.DedupeKey = ((NasDedupeKey*)buffer.Ptr.ToPointer())[i];
                    blockDescriptors[i].Number.AbsoluteOffset = blockOffsets[i];
                    // RelativeOffset stores the block's index in the caller's arrays, and the
                    // missing-block reply carries it back so the record id can be looked up below.
                    blockDescriptors[i].Number.RelativeOffset = (uint) i;
                }
            }

            // Declared outside the retry lambda so the values of the last attempt remain available
            // after it.
            long dataStreamLength = 0;
            MissingBlocksData missingBlocksData = default(MissingBlocksData);
            // The descriptor buffer is allocated once and reused by every retry attempt.
            using (var blocksBuffer = MemoryAllocator.AllocateTypedBuffer(blockDescriptors))
            {
                // Each attempt recomposes the request with the current isRetry flag.
                WithRetry(isRetry =>
                {
                    var dedupeKeysInfo = new DedupeKeysInfo
                    {
                        Blocks = blocksBuffer,
                        OperationId = operationId,
                        FileHandleId = handle.FileHandleId,
                        IsRetry = isRetry
                    };
                    Stream responseStream;
                    // The request stream is disposed as soon as the send returns, before the
                    // response is parsed.
                    using (var dataStream = StreamComposer.ComposeDedupeKeysStream(dedupeKeysInfo))
                    {
                        dataStreamLength = dataStream.Length;
                        responseStream = StorageServiceCommunicationClient.SendDedupeKeysStream(dataStream);
                    }
                    using (responseStream)
                    {
                        missingBlocksData = StreamComposer.ParseMissingBlockNumbersStream(responseStream);
                    }
                }, nameof(SendKeysAndReturnMissingInternal));
            }

            // Stats change only after WithRetry returns, and BytesSent counts the last attempt's
            // request length because each attempt overwrites dataStreamLength.
            var missingBlockDescriptors = missingBlocksData.BlockDescriptors;
            var statistics = handle.Stats;

            Interlocked.Add(ref statistics.BytesSent, dataStreamLength);
            // BytesReceived is derived from descriptor count times descriptor size, not from the
            // raw response length. Example: 5 missing blocks with a 16-byte descriptor add 80.
            Interlocked.Add(ref statistics.BytesReceived,
                missingBlockDescriptors.ElementCount * sizeof(MissingBlockDescriptor));

            // missingBlocksData is disposed at the end of this block, so the descriptors are
            // copied into managed MissingBlockInfo entries first.
            using (missingBlocksData)
            {
                var id = missingBlocksData.OperationId;
                // A reply for another operation is rejected so its block numbers are never matched
                // to this call's record ids.
                if (id != operationId)
                {
                    var errorMessage = string.Format(CultureInfo.InvariantCulture,
                        "Send and return missing keys failed. Invalid operation ID came from the server. Expected id {0}. Got id {1}",
                        operationId, id);
                    Logger.Error(errorMessage);
                    throw new InvalidOperationException(errorMessage);
                }

                missingBlocksInfo = new MissingBlockInfo[missingBlockDescriptors.ElementCount];
                
                for (var i = 0; i < (long) missingBlockDescriptors.ElementCount; i++)
                {
                    missingBlocksInfo[i] = new MissingBlockInfo
                    {
                        RecordId = recordIds[missingBlockDescriptors[i].BlockNumber.RelativeOffset],
                        BlockNumber = missingBlockDescriptors[i].BlockNumber
                    };
                }
            }
        }

        /// <summary>
        /// Pairs each missing block with the record metadata at the same index and uploads them
        /// together with the raw data.
        /// </summary>
        private void WriteMissingBlocksInternal(IRemoteFileHandle fileHandle, ulong operationId, MissingBlockInfo[] missingBlocks, byte[] data, NasUglyRecordMetadata[] recordMetadatas)
        {
            if (missingBlocks.Length != recordMetadatas.Length)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "Write missing records failed. Missing blocks length not equal record metadatas length.");
                Logger.Error(errorMessage);
                throw new ArgumentOutOfRangeException(nameof(data), errorMessage);
            }

            // With no missing blocks nothing is sent and Stats are unchanged.
            if (missingBlocks.Length > 0)
            {
                var blockMetadatas = new NasUglyRecordMetadataDescriptor[missingBlocks.Length];
                // compressedDataSize is the sum of each record's CompressedSize; e.g. 4096 and
                // 1024 give 5120. It is passed to the composer with the data buffer.
                var compressedDataSize = 0u;
                for (var i = 0; i < missingBlocks.Length; i++)
                {
                    blockMetadatas[i] = new NasUglyRecordMetadataDescriptor
                    {
                        BlockNumber = missingBlocks[i].BlockNumber,
                        RecordMetadata = recordMetadatas[i]
                    };
                    compressedDataSize += recordMetadatas[i].CompressedSize;
                }

                // Both buffers live across all retry attempts, and each attempt composes a fresh
                // stream from them.
                using (var metadataBuffer = MemoryAllocator.AllocateTypedBuffer(blockMetadatas))
                using (var dataBuffer = MemoryAllocator.AllocateTypedBuffer(data))
                {
                    WithRetry(isRetry =>
                    {
                        using (var stream = StreamComposer.ComposeBlocksDataStream(metadataBuffer, dataBuffer, compressedDataSize, operationId, fileHandle.FileHandleId, isRetry))
                        {
                            var dataStreamLength = stream.Length;
                            StorageServiceCommunicationClient.SendMissingBlocksStream(stream);
                            // BytesSent grows only after a send returns, so an attempt that throws
                            // adds nothing.
                            Interlocked.Add(ref fileHandle.Stats.BytesSent, dataStreamLength);
                        }
                    }, nameof(WriteMissingBlocksInternal));
                }
            }
        }
        /// <summary>
        /// Same as the overload above but builds NasRecordMetadataDescriptor entries from
        /// NasRecordMetadata; any change to one overload needs the same change in the other.
        /// </summary>
        private void WriteMissingBlocksInternal(IRemoteFileHandle fileHandle, ulong operationId, MissingBlockInfo[] missingBlocks, byte[] data, NasRecordMetadata[] recordMetadatas)
        {
            if (missingBlocks.Length != recordMetadatas.Length)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "Write missing records failed. Missing blocks length not equal record metadatas length.");
                Logger.Error(errorMessage);
                throw new ArgumentOutOfRangeException(nameof(data), errorMessage);
            }

            if (missingBlocks.Length > 0)
            {
                var blockMetadatas = new NasRecordMetadataDescriptor[missingBlocks.Length];
                var compressedDataSize = 0u;
                for (var i = 0; i < missingBlocks.Length; i++)
                {
                    blockMetadatas[i] = new NasRecordMetadataDescriptor
                    {
                        BlockNumber = missingBlocks[i].BlockNumber,
                        RecordMetadata = recordMetadatas[i]
                    };
                    compressedDataSize += recordMetadatas[i].CompressedSize;
                }

                using (var metadataBuffer = MemoryAllocator.AllocateTypedBuffer(blockMetadatas))
                using (var dataBuffer = MemoryAllocator.AllocateTypedBuffer(data))
                {
                    WithRetry(isRetry =>
                    {
                        using (var stream = StreamComposer.ComposeBlocksDataStream(metadataBuffer, dataBuffer, compressedDataSize, operationId, fileHandle.FileHandleId, isRetry))
                        {
                            var dataStreamLength = stream.Length;
                            StorageServiceCommunicationClient.SendMissingBlocksStream(stream);
                            Interlocked.Add(ref fileHandle.Stats.BytesSent, dataStreamLength);
                        }
                    }, nameof(WriteMissingBlocksInternal));
                }
            }
        }
    }
}
