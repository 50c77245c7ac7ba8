using System;
using System.Collections.Generic;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  public interface IDataStreamDeduplicator
  {
    /// <summary>
    /// dataLength may be smaller than the buffer capacity; only the first dataLength bytes are
    /// deduplicated.
    /// </summary>
    DeduplicatedStreamData DeduplicateDataStream<TBlockMetadata>(ITypedBuffer<byte> data, uint dataLength, ITypedBuffer<TBlockMetadata> metadata, Func<TBlockMetadata, INasRecordMetadata> recordMetadataExtractor) where TBlockMetadata : struct;
    /// <summary>
    /// Inverse of deduplication: needs the same metadata and extractor used when the stream was
    /// deduplicated.
    /// </summary>
    ITypedBuffer<byte> RestoreOriginalDataBuffer<TBlockMetadata>(DedupeDataStreamMetadata dedupeMetadata, ITypedBuffer<byte> dedupeBuffer, IEnumerable<TBlockMetadata> metadata, Func<TBlockMetadata, INasRecordMetadata> recordMetadataExtractor);
    ITypedBuffer<byte> RebuildDataStream(DedupeDataStreamMetadata dedupeMetadata, ITypedBuffer<byte> dedupeStream);
  }
}
