/*
 * Contract for turning a byte stream into deduplicated form and back; per-record metadata of any
 * type is read through a caller-supplied conversion to INasRecordMetadata.
 */
using System;
using System.Collections.Generic;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  public interface IDataStreamDeduplicator
  {
    /// <summary>
    /// dataSize may be smaller than the buffer capacity; only the first dataSize bytes are
    /// deduplicated.
    /// </summary>
    DeduplicatedStreamData DeduplicateDataStream<TBlockMetadata>(ITypedBuffer<byte> data, uint dataSize, ITypedBuffer<TBlockMetadata> recordsMetadata, Func<TBlockMetadata, INasRecordMetadata> castMetadata) where TBlockMetadata : struct;
    /// <summary>
    /// Unlike DeduplicateDataStream, this generic has no struct constraint, and it takes the
    /// metadata as any enumerable rather than a typed buffer.
    /// </summary>
    ITypedBuffer<byte> RestoreOriginalDataBuffer<TBlockMetadata>(DedupeDataStreamMetadata dedupeMetadata, ITypedBuffer<byte> dedupeBuffer, IEnumerable<TBlockMetadata> metadata, Func<TBlockMetadata, INasRecordMetadata> recordMetadataExtractor);
    ITypedBuffer<byte> RebuildDataStream(DedupeDataStreamMetadata metadata, ITypedBuffer<byte> deduplicatedStream);
  }
}
