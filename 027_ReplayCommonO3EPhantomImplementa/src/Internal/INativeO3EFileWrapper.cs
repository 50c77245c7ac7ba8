namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;

    using Contracts.O3EFileSystem;

    /// <summary>
    /// Interface for wrappers over native O3E file.
    /// </summary>
    public interface INativeO3EFileWrapper : IDisposable
    {
        /// <summary>
        /// Gets the full path of the native file.
        /// </summary>
        /// <value>Full path of the native file.</value>
        string FullPath
        {
            // Rename changes this path and may delay operations, so callers should read FullPath
            // as rarely as possible.
            get;
        }

        /// <summary>
        /// Gets the <see cref="IO3EOperationLocker"/> to use for operations on the native file.
        /// </summary>
        /// <value>A <see cref="IO3EOperationLocker"/> to use for operations on the native file.</value>
        IO3EOperationLocker OperationLocker
        {
            // Exposed by the wrapper so that every operation on its native file, read or write,
            // uses the same locker.
            get;
        }

        /// <summary>
        /// Gets native file for operations.
        /// </summary>
        /// <returns>Native file.</returns>
        IFile GetFile();

        /// <summary>
        /// Gets native file for write operations.
        /// </summary>
        /// <returns>Native file.</returns>
        IFile GetWritableFile();

        /// <summary>
        /// Renames the file.
        /// May cause some operation delays - users of wrapper should try to use <see cref="FullPath"/> as rarely as possible.
        /// </summary>
        /// <param name="fullPath">New full path.</param>
        void Rename(string fullPath);
    }
}
