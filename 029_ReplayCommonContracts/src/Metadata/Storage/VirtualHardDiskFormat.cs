namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Enumeration of possible virtual hard disk formats
    /// </summary>
    public enum VirtualHardDiskFormat
    {
        /// <summary>
        /// Value 1 is unused.
        /// </summary>
        Unknown, // 0
        Vhd = 2,
        Vhdx = 3,
        VhdSet = 4,
    }
}
