using System;
using System.Collections.Generic;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// General interface for all volume image mounts
    /// </summary>
    public interface IVolumeImageMount : IDisposable
    {
        /// <summary>
        /// Volume image
        /// </summary>
        IVolumeImage VolumeImage { get; }

        /// <summary>
        /// Returns maximum possible block offset value
        /// </summary>
        ulong MaxBlockOffset { get; }

        /// <summary>
        /// Chunks up the entire io operation crossing available chunked parts
        /// </summary>
        /// <param name="byteOffset"></param>
        /// <param name="byteLength"></param>
        IEnumerable<Tuple<ulong, uint>> ChunkIop(ulong byteOffset, uint byteLength);

        /// <summary>
        /// Returns one bit per block that has data in this mount. Unset blocks were never written.
        /// </summary>
        IBitmap GetAllocatedBlocks();
    }
}
