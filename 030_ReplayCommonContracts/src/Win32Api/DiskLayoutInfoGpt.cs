using System;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// The layout of a GPT disk; offsets and lengths are in bytes.
    /// </summary>
    public class DiskLayoutInfoGpt : DiskLayoutInfo
    {
        public DiskLayoutInfoGpt()
        {
            PartitionStyle = PartitionStyle.GPT;
        }

        public Guid DiskId { get; set; }

        public ulong StartingUsableOffset { get; set; }

        public ulong UsableLength { get; set; }
    }
}
