using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Interface to create a new file file version merger instance.
    /// </summary>
    public interface IFileVersionMergerFactory
    {
        /// <summary>
        /// Create a merger instances that can perform the merger process to merge the<code>fileVersionsToMerge</code>
        /// into a single file version.
        /// </summary>
        /// <returns>A <code>IFileVersionMerger</code> instance that can be used to perform the merge process.</returns>
        IFileVersionMerger Create(IEnumerable<IFileVersion> fileVersionsToMerge);
    }
}
