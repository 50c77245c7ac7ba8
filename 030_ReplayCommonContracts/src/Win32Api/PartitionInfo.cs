using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// One partition of a disk layout; offsets and lengths are in bytes.
    /// </summary>
    public class PartitionInfo
    {
        public PartitionStyle PartitionStyle { get; set; }

        public uint PartitionNumber { get; set; }

        public ulong StartingOffset { get; set; }

        public ulong PartitionLength { get; set; }
    }
}
