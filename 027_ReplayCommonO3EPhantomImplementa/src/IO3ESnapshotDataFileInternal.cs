namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;
    using Contracts;

    /// <summary>
    /// Internal interface for O3E snapshot data file.
    /// </summary>
    public interface IO3ESnapshotDataFileInternal : IO3ESnapshotDataFile
    {
        /// <summary>
        /// Gets the parent directory for this file.
        /// </summary>
        /// <value>The parent.</value>
        IO3EDirectory ParentDirectory
        {
            // Only a getter is declared, so the parent cannot be changed through this interface.
            // UpdateOpenInfo is its only mutating member.
            get;
        }

        /// <summary>
        /// Updates the open info.
        /// </summary>
        /// <param name="updateFunc">Update function.</param>
        void UpdateOpenInfo(Func<O3ESnapshotFileOpenInfo, O3ESnapshotFileOpenInfo> updateFunc);
    }
}
