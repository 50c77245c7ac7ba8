using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// A partition of an MBR disk.
    /// </summary>
    public class PartitionInfoMbr : PartitionInfo
    {
        public PartitionInfoMbr()
        {
            PartitionStyle = PartitionStyle.MBR;
        }

        public PartitionType PartitionType { get; set; }

        public bool BootIndicator { get; set; }
    }
}
