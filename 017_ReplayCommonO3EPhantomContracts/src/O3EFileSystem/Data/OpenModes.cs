namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;

    /// <summary>
    /// Each named mode is a distinct power of two, so modes combine with bitwise OR; Read | Write |
    /// Create is 11.
    /// </summary>
    [Flags]
    /// <summary>
    /// From O3EFileSystem/Data/Client/StorageFile.h<br/>
    /// <b>Opens</b> a file according to the mode specified.
    /// The mode argument can be one or more of the following. Note that simultaneous reading and writing access of the same file by
    /// multiple threads is allowed. However, since there is no locking, there is no guarantee as to the order in which
    /// reads and writes are executed.
    /// SOME OF THESE MODES ARE NOT SPLIT IN ORIGINAL API - ARE NOT 1) read and write 2) each mode one bit in binary representation
    /// </summary>
    /// <remarks>Not all combinations are actually valid</remarks>
    public enum OpenModes
    {
        /// <summary>
        /// The file is opened without any modes (aka no int specified).
        /// </summary>
        None = 0,

        /// <summary>
        /// The file is opened for reading. If the file does not exist or cannot be
        /// found, open fails.
        /// </summary>
        Read = 1,

        /// <summary>
        /// The file is opened for writing. If the file does not exist or cannot be
        /// found, open fails.
        /// </summary>
        Write = 2,

        /// <summary>
        /// The file is opened as a replication source. Used for incremental
        /// replication
        /// </summary>
        ReplicationSource = 4,

        /// <summary>
        /// The file is created if it does not already exist.
        /// </summary>
        Create = 8,

        /// <summary>
        /// The file is opened as a replication target.
        /// </summary>
        ReplicationTarget = 16,

        /// <summary>
        /// The file is opened in append-only mode.
        /// </summary>
        Append = 32,

        /// <summary>
        /// Temporarly obtain exclusive access to the file during open
        /// </summary>
        Exclusive = 64,

        /// <summary>
        /// Do not wait for the exclusive access.
        /// </summary>
        NoBlock = 128,

        /// <summary>
        /// Empty the file when it is opened.
        /// </summary>
        Truncate = 256,

        ReadWrite = Read | Write,
        Sharing = ReplicationSource,
        Fragment = ReplicationTarget,
        SharedRead = ReplicationSource,
    }
}
