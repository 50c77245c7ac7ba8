using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// IImplementationDependentReadOnlyMount
    /// </summary>
    public interface IImplementationDependentReadOnlyMount : IDisposable
    {
        /// <summary>
        /// Returns maximum possible block offset value
        /// </summary>
        ulong MaxBlockOffset { get; }

        /// <summary>
        /// Chunks up the entire io operation crossing available chunked parts
        /// </summary>
        IEnumerable<Tuple<ulong, uint>> ChunkIop(ulong byteOffset, uint byteLength);

        /// <summary>
        /// Gets allocated blocks
        /// </summary>
        IBitmap GetAllocatedBlocks();

        /// <summary>
        /// Starts reading
        /// </summary>
        Task StartRead(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);
    }
}
