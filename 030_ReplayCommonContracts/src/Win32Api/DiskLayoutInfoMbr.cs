using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// The layout of an MBR disk.
    /// </summary>
    public class DiskLayoutInfoMbr : DiskLayoutInfo
    {
        public DiskLayoutInfoMbr()
        {
            PartitionStyle = PartitionStyle.MBR;
        }

        public uint Signature { get; set; }
    }
}
