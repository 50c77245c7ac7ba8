using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Describes a deduplicated stream: one <see cref="DedupeBlockMetadata"/> a record, the stream
    /// length, and whether any record was found twice.
    /// </summary>
    public class DedupeDataStreamMetadata
    {
        public DedupeDataStreamMetadata(ITypedBuffer<DedupeBlockMetadata> blocksMetadata, uint dedupedStreamLength, bool deduped)
        {
            BlocksMetadata = blocksMetadata;
            DedupedStreamLength = dedupedStreamLength;
            Deduped = deduped;
        }

        public ITypedBuffer<DedupeBlockMetadata> BlocksMetadata { get; }

        public uint DedupedStreamLength { get; }

        public bool Deduped { get; }
    }
}
