namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Enumeration of possible virtual hard disk formats
    /// </summary>
    public enum VirtualHardDiskStorageFormat
    {
        /// <summary>
        /// Numbers are implicit; keep order.
        /// </summary>
        Unknown, // 0 == unknown
        Vmfs, // 1 == VMFS (VMware's proprietary filesystem)
        Nfs, // 2 == Regular POSIX filesystem (unification of NFS/SMB)
    }
}
