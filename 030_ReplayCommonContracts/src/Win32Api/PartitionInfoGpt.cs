using System;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// A partition of a GPT disk.
    /// </summary>
    public class PartitionInfoGpt : PartitionInfo
    {
        public PartitionInfoGpt()
        {
            PartitionStyle = PartitionStyle.GPT;
        }

        public Guid PartitionType { get; set; }

        public Guid PartitionId { get; set; }

        public ulong Attributes { get; set; }

        public string Name { get; set; }
    }
}
