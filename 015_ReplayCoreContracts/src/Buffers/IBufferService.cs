using System;

using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Buffers
{
    /// <summary>
    /// Defines a public interface for buffer service
    /// </summary>
    public interface IBufferService : IBufferAllocator<byte>, IBufferAllocator<ulong>, IConfigurableService<BufferServiceConfiguration>
    {
        /// <summary>
        /// Records per buffer count.
        /// </summary>
        uint RecordsPerBuffer { get; }

        /// <summary>
        /// Bytes per record data buffer.
        /// </summary>
        ulong BytesPerRecordDataBuffer { get; }

        /// <summary>
        /// Gets the buffer for record IDs allocated to specific <paramref name="requestor"/>.
        /// </summary>
        /// <param name="requestor">A <see cref="Type"/> of object which will be use allocated buffer.</param>
        IBuffer<ulong> GetRecordIdsBuffer(Type requestor);

        /// <summary>
        /// Gets the buffer for record data allocated to specific <paramref name="requestor"/>.
        /// </summary>
        /// <param name="requestor">A <see cref="Type"/> of object which will be use allocated buffer.</param>
        IBuffer<byte> GetRecordDataBuffer(Type requestor);

        /// <summary>
        /// Gets the buffer for record metadata allocated to specific <paramref name="requestor"/>.
        /// </summary>
        /// <param name="requestor">A <see cref="Type"/> of object which will be use allocated buffer.</param>
        IBuffer<RecordMetadata> GetRecordMetadataBuffer(Type requestor);

        /// <summary>
        /// Gets or allocates the weak zero buffer for sending unchanged blocks.
        /// </summary>
        HGlobalBuffer GetOrCreateWeakZeroBuffer();

        /// <summary>
        /// Retain reference to zero buffer.
        /// </summary>
        void RetainZeroBuffer();

        /// <summary>
        /// Release reference to zero buffer.
        /// </summary>
        void ReleaseZeroBuffer();

        /// <summary>
        /// Gets the buffer for record metadata allocated to specific <paramref name="requestor"/>.
        /// </summary>
        /// <param name="requestor">A <see cref="Type"/> of object which will be use allocated buffer.</param>
        IBuffer<RecordRawMetadata> GetRecordRawMetadataBuffer(Type requestor);
    }
}
