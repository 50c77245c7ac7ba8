using System;
using System.Threading;
using System.Threading.Tasks;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Interface to create a new file version based on the content of others.
    /// </summary>
    public interface IFileVersionMerger : IDisposable
    {
        /// <summary>
        /// Returns the total number of bytes that were merged in a previous RPFS version that's not part of the end result.
        /// </summary>
        ulong TotalBytesToProcess { get; }

        /// <summary>
        /// Returns a boolean indicating if any orphaned images need to be merged.
        /// </summary>
        bool HasOrphanedImagesToMerge { get; }

        /// <summary>
        /// Start merging the given file versions to a newly created image.
        /// </summary>
        /// <returns>New file version that has all the changes from the file versions that this instance is merging.</returns>
        Task<IFileVersion> StartMerge(
            CancellationToken cancellationToken,
            Action<ulong/*bytesProcessedSoFar*/, ulong/*totalBytesToProcess*/, string/*currentMergeRpfsFilePath*/>
                progressCallback);
    }
}
