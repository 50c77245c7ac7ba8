namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// Type of a directory entry, as DirectoryEntryV2 reports it.
    /// </summary>
    public enum DirectoryEntryType
    {
        /// <summary>
        /// Directory and File are the main types; the others come from the underlying file system.
        /// </summary>
        Directory,
        File,
        /// <summary>
        /// Block device
        /// </summary>
        Blk,
        /// <summary>
        /// Character device
        /// </summary>
        Chr,
        /// <summary>
        /// FIFO queue
        /// </summary>
        Fifo,
        /// <summary>
        /// Symbolic link
        /// </summary>
        Link,
        /// <summary>
        /// UNIX domain socket
        /// </summary>
        Sock,
        /// <summary>
        /// Unassigned - unknown and unsupported by the filesystem
        /// </summary>
        Unknown
    }
}
