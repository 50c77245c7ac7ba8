namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System.Collections.Concurrent;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Implementation.Buffers;
    using Replay.Common.O3E.Phantom.Contracts;

    /// <summary>
    /// Buffers for processing records before they are written encrypted; disposing the context
    /// hands it back to its owner for the next operation.
    /// </summary>
    public sealed class EncryptionDataProcessingContext : IEncryptionDataProcessingContext
    {
        private const int RecordSize = 8192;

        private ConcurrentBag<IEncryptionDataProcessingContext> _owner;

        public IBuffer ProcessedDataBuffer { get; private set; }

        public IBuffer RecordsMetadataBuffer { get; private set; }

        public IBuffer DataBlocksBuffer { get; private set; }

        public void Initialize(ConcurrentBag<IEncryptionDataProcessingContext> owner, uint maxRecordsPerOperation)
        {
            _owner = owner;
            ProcessedDataBuffer = new HGlobalBuffer(checked((int)maxRecordsPerOperation * RecordSize));
            RecordsMetadataBuffer = new HGlobalBuffer(checked((int)(maxRecordsPerOperation * O3EConstants.RecordMetadataSize)));
            DataBlocksBuffer = new HGlobalBuffer(checked((int)(maxRecordsPerOperation * O3EConstants.BlockSize)));
        }

        public void Dispose()
        {
            _owner.Add(this);
        }

        public void Destroy()
        {
            ProcessedDataBuffer.Dispose();
            RecordsMetadataBuffer.Dispose();
            DataBlocksBuffer.Dispose();
        }
    }
}
