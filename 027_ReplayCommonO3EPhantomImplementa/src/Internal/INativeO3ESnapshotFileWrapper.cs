namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using Contracts;
    using Contracts.O3EFileSystem;

    /// <summary>
    /// Interface for wrappers over native O3E snapshot file.
    /// </summary>
    public interface INativeO3ESnapshotFileWrapper : INativeO3EFileWrapper
    {
        /// <summary>
        /// Gets a value indicating whether should open snapshot as writable.
        /// </summary>
        /// <value><c>true</c> if [write mode]; otherwise, <c>false</c>.</value>
        bool OpenAsWritable
        {
            // Tells how the snapshot is opened. GetFile and GetWritableFile are redeclared with
            // new to return ISnapshotFile rather than IFile.
            get;
        }

        /// <summary>
        /// Gets the snapshot file open info.
        /// </summary>
        /// <value>The snapshot file open info.</value>
        O3ESnapshotFileOpenInfo SnapshotFileOpenInfo
        {
            // Read-only on this wrapper. No member of this interface replaces the open info.
            get;
        }

        /// <summary>
        /// Gets native file for operations.
        /// </summary>
        /// <returns>Native file.</returns>
        new ISnapshotFile GetFile();

        /// <summary>
        /// Gets snapshot file for write operations.
        /// </summary>
        /// <returns>Snapshot file.</returns>
        new ISnapshotFile GetWritableFile();
    }
}
