using System;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// An interface that must be implemented to allow file version reading.
    /// </summary>
    public interface IFileVersionReaderBase : IFileVersionLock, IDisposable
    {
        /// <summary>
        /// The file version being read by this reader instance.
        /// </summary>
        IFileVersion Version { get; }

        /// <summary>
        /// Checks all index entries for the last allocated block and returns this block's offset.
        /// </summary>
        ulong MaxBlockOffset { get; }

        /// <summary>
        /// Returns a bitmap which has the bits set for all blocks of this file version which contain any record data.
        /// The bits are set for all blocks, which the indecies point to metadata entries with data, i.e. entries which
        /// have a data offset and a data length greater zero. For modified file versions callers must decide if they consider
        /// the parent blocks too. For readers on file versions with parent versions the allocated blocks might change once further
        /// file versions are added to the file version stack.
        /// </summary>
        IBitmap GetAllocatedBlocks();
    }
}
