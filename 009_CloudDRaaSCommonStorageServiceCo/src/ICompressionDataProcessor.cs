/*
 * Disposable streaming contract: CompressData fills caller-supplied buffers with compressed bytes
 * and per-record metadata and reports the compressed size, and DecompressData uses such metadata
 * to fill a caller-supplied original buffer.
 */
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;
using System;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  /// <summary>
  /// Streaming (as opposed to Write/Read) compression data processor interface.
  /// </summary>
  public interface ICompressionDataProcessor : IDisposable
  {
    void CompressData(ITypedBuffer<Byte> originalData, ITypedBuffer<byte> compressedData, out UInt32 compressedDataSize, ITypedBuffer<NasRecordMetadata> recordMetadata);
    void DecompressData(ITypedBuffer<Byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, ITypedBuffer<Byte> originalData);
  }
}
