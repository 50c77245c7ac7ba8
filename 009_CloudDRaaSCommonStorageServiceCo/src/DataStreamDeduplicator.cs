using System;
using System.Collections.Generic;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
    /// <summary>
    /// Sends each distinct record of a stream once: a record whose bytes equal an earlier record's
    /// points at that record's bytes instead of repeating them.
    /// </summary>
    public class DataStreamDeduplicator : IDataStreamDeduplicator
    {
        private readonly IMemoryAllocator _memoryAllocator;

        public DataStreamDeduplicator(IMemoryAllocator memoryAllocator)
        {
            _memoryAllocator = memoryAllocator;
        }

        public unsafe DeduplicatedStreamData DeduplicateDataStream<TBlockMetadata>(ITypedBuffer<byte> data, uint dataSize, ITypedBuffer<TBlockMetadata> recordsMetadata, Func<TBlockMetadata, INasRecordMetadata> castMetadata) where TBlockMetadata : struct
        {
            ITypedBuffer<DedupeBlockMetadata> blocks = _memoryAllocator.AllocateTypedBuffer<DedupeBlockMetadata>(recordsMetadata.ElementCount);
            ITypedBuffer<byte> deduped = _memoryAllocator.AllocateTypedBuffer<byte>(Math.Max(dataSize, 1u));
            var firstRecordsByHash = new Dictionary<ulong, List<int>>();
            uint sourceOffset = 0;
            uint dedupedLength = 0;
            bool anyDuplicate = false;
            for (int i = 0; i < recordsMetadata.ElementCount; i++)
            {
                uint length = castMetadata(recordsMetadata[i]).CompressedSizeProperty;
                if (sourceOffset + (ulong)length > dataSize)
                {
                    blocks.Dispose();
                    deduped.Dispose();
                    throw new InvalidOperationException("Records metadata describe more data than the stream holds.");
                }

                byte* source = data.BytePtr + sourceOffset;
                ulong hash = Hash(source, length);
                List<int> candidates;
                if (!firstRecordsByHash.TryGetValue(hash, out candidates))
                {
                    candidates = new List<int>();
                    firstRecordsByHash.Add(hash, candidates);
                }

                var block = new DedupeBlockMetadata { DedupedOffset = dedupedLength, Length = length };
                foreach (int candidate in candidates)
                {
                    DedupeBlockMetadata earlier = blocks[candidate];
                    if (earlier.Length == length && MemoryHelpers.MemoryCompare(deduped.BytePtr + earlier.DedupedOffset, source, length) == 0)
                    {
                        block.DedupedOffset = earlier.DedupedOffset;
                        anyDuplicate = true;
                        break;
                    }
                }

                if (block.DedupedOffset == dedupedLength)
                {
                    MemoryHelpers.MemoryCopy((IntPtr)source, (IntPtr)(deduped.BytePtr + dedupedLength), length);
                    dedupedLength += length;
                    candidates.Add(i);
                }

                blocks[i] = block;
                sourceOffset += length;
            }

            return new DeduplicatedStreamData(new DedupeDataStreamMetadata(blocks, dedupedLength, anyDuplicate), deduped);
        }

        public ITypedBuffer<byte> RestoreOriginalDataBuffer<TBlockMetadata>(DedupeDataStreamMetadata dedupeMetadata, ITypedBuffer<byte> dedupeBuffer, IEnumerable<TBlockMetadata> metadata, Func<TBlockMetadata, INasRecordMetadata> recordMetadataExtractor)
        {
            return RebuildDataStream(dedupeMetadata, dedupeBuffer);
        }

        public unsafe ITypedBuffer<byte> RebuildDataStream(DedupeDataStreamMetadata metadata, ITypedBuffer<byte> deduplicatedStream)
        {
            ulong total = 0;
            foreach (DedupeBlockMetadata block in metadata.BlocksMetadata)
            {
                total += block.Length;
            }

            using (ITypedBuffer<byte> result = _memoryAllocator.AllocateTypedBuffer<byte>((uint)Math.Max(total, 1ul)))
            {
                uint offset = 0;
                foreach (DedupeBlockMetadata block in metadata.BlocksMetadata)
                {
                    if (block.DedupedOffset + (ulong)block.Length > deduplicatedStream.Size)
                    {
                        throw new InvalidOperationException("Deduplicated stream is shorter than its metadata. Looks like the stream is corrupted");
                    }

                    MemoryHelpers.MemoryCopy((IntPtr)(deduplicatedStream.BytePtr + block.DedupedOffset), (IntPtr)(result.BytePtr + offset), block.Length);
                    offset += block.Length;
                }

                return _memoryAllocator.TransformBuffer<byte>(result, 0, (uint)total);
            }
        }

        private static unsafe ulong Hash(byte* data, uint length)
        {
            // FNV-1a; records with equal hashes are compared byte by byte.
            ulong hash = 14695981039346656037UL;
            for (uint i = 0; i < length; i++)
            {
                hash = (hash ^ data[i]) * 1099511628211UL;
            }

            return hash;
        }
    }
}
