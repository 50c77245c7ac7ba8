/*
 * Disposable contract for processing data records: it exposes Encrypted and Compressed flags,
 * derives dedupe block descriptors from data and block numbers, compresses either the whole buffer
 * or the blocks named by missing block descriptors, and decompresses or validates checksums
 * against per-record metadata. Unlike ICompressionDataProcessor, each result buffer comes back
 * through an out parameter instead of being supplied by the caller.
 */
using System;
using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  public interface IDataProcessor : IDisposable
  {
    bool Encrypted { get; }
    bool Compressed { get; }

    void CalculateDedupeKeys(ITypedBuffer<byte> originalData, ITypedBuffer<BlockNumber> blockOffsets, out ITypedBuffer<BlockDescriptor> blockDescriptors);
    void CompressData(ITypedBuffer<byte> originalData, ITypedBuffer<MissingBlockDescriptor> blockOffsets, out ITypedBuffer<byte> compressedData, out uint compressedDataSize, out ITypedBuffer<NasRecordMetadataDescriptor> metadata);
    void CompressData(ITypedBuffer<byte> originalData, out ITypedBuffer<byte> compressedData, out uint compressedDataSize, out ITypedBuffer<NasRecordMetadata> recordMetadata);

    void DecompressData(ITypedBuffer<byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, out ITypedBuffer<byte> originalData);
    void DecompressData(ITypedBuffer<byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, uint recordSize, out ITypedBuffer<byte> originalData);
    void ValidateChecksums(ITypedBuffer<byte> data, ITypedBuffer<NasRecordMetadata> metadata, uint recordSize);
  }
}
