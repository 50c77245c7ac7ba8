/*
 * Serializes request and response payloads to a Stream and parses them back, in Compose and Parse
 * pairs for dedupe keys, missing block numbers, blocks data for writes, read blocks data,
 * compressed file ranges and uncompressed file ranges. The blocks and read-blocks composers each
 * come in a normal and an Ugly metadata overload, while each kind has a single parse method that
 * takes only the stream.
 */
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Memory;
using System;
using System.IO;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  public interface IRequestResponseStreamComposer
  {
    Stream ComposeDedupeKeysStream(DedupeKeysInfo dedupeKeysInfo);
    DedupeKeysInfo ParseDedupeKeysStream(Stream stream);
    Stream ComposeMissingBlockNumbersStream(ITypedBuffer<MissingBlockDescriptor> blockNumbers, ulong operationId);
    MissingBlocksData ParseMissingBlockNumbersStream(Stream stream);

    Stream ComposeBlocksDataStream(ITypedBuffer<NasRecordMetadataDescriptor> recordsMetadata, ITypedBuffer<byte> data, uint compressedDataSize, ulong operationId, FileHandleId fileHandleId, bool isRetry);
    Stream ComposeBlocksDataStream(ITypedBuffer<NasUglyRecordMetadataDescriptor> recordsMetadata, ITypedBuffer<byte> data, uint compressedDataSize, ulong operationId, FileHandleId fileHandleId, bool isRetry);
    WriteBlocksDataInfo ParseBlocksDataStream(Stream stream);

    /// <summary>
    /// recordIds defaults to null, so a caller may omit them.
    /// </summary>
    Stream ComposeReadBlocksDataStream(ITypedBuffer<NasRecordMetadata> recordsMetadata, ITypedBuffer<byte> data, ITypedBuffer<NasRecordId> recordIds = null);
    Stream ComposeReadBlocksDataStream(ITypedBuffer<NasUglyRecordMetadata> recordsMetadata, ITypedBuffer<byte> data, ITypedBuffer<NasRecordId> recordIds = null);
    ReadBlocksDataInfo ParseReadBlocksDataStream(Stream stream);

    Stream ComposeCompressedDataStream(FileHandleId fileHandle, UInt64 offset, uint length, ITypedBuffer<byte> compressedData, uint compressedDataSize, ITypedBuffer<NasRecordMetadata> recordMetadata);
    CompressedDataInfo ParseCompressedDataStream(Stream stream);

    /// <summary>
    /// Besides returning the file handle id, yields a FastMemoryStream through an out parameter for
    /// the caller to use.
    /// </summary>
    FileHandleId ReadFileHandleIdFromRequestStream(Stream inputStream, out FastMemoryStream memoryStream);

    Stream ComposeDataStreamUncompressed(FileHandleId fileHandle, UInt64 offset, ITypedBuffer<byte> data);
    DataInfo ParseDataStreamUncompressed(Stream stream);
  }
}
