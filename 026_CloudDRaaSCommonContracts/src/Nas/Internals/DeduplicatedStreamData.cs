using System;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// A deduplicated stream and its metadata; disposing it releases both buffers.
    /// </summary>
    public sealed class DeduplicatedStreamData : IDisposable
    {
        public DeduplicatedStreamData(DedupeDataStreamMetadata metadata, ITypedBuffer<byte> data)
        {
            Metadata = metadata;
            Data = data;
        }

        public DedupeDataStreamMetadata Metadata { get; }

        public ITypedBuffer<byte> Data { get; }

        public void Dispose()
        {
            Data.Dispose();
            Metadata.BlocksMetadata.Dispose();
        }
    }
}
