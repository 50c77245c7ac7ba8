namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;
    using System.Collections.Concurrent;
    using Containers.Contracts.Buffers;

    /// <summary>
    /// Interface for encryption data processing contexts.
    /// </summary>
    public interface IEncryptionDataProcessingContext : IDisposable
    {
        /// <summary>
        /// Gets the processed data buffer.
        /// </summary>
        /// <value>The processed data buffer.</value>
        IBuffer ProcessedDataBuffer { get; }

        /// <summary>
        /// Gets the records metadata buffer.
        /// </summary>
        /// <value>The records metadata buffer.</value>
        IBuffer RecordsMetadataBuffer { get; }

        /// <summary>
        /// Gets the data blocks buffer.
        /// </summary>
        /// <value>The data blocks buffer.</value>
        IBuffer DataBlocksBuffer { get; }

        /// <summary>
        /// Initializes operation context.
        /// </summary>
        /// <param name="owner">The owner of the instance.</param>
        /// <param name="maxRecordsPerOperation">Max records per operation.</param>
        void Initialize(ConcurrentBag<IEncryptionDataProcessingContext> owner, uint maxRecordsPerOperation);

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        void Destroy();
    }
}
