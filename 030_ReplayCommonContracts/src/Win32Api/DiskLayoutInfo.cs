using System.Collections.Generic;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// The partition layout of a disk.
    /// </summary>
    public class DiskLayoutInfo
    {
        public DiskLayoutInfo()
        {
            Partitions = new List<PartitionInfo>();
        }

        public PartitionStyle PartitionStyle { get; set; }

        public IList<PartitionInfo> Partitions { get; set; }
    }
}
