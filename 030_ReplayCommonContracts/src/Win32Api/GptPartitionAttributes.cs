using System;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// Attribute bits of a GPT partition entry.
    /// </summary>
    [Flags]
    public enum GptPartitionAttributes : ulong
    {
        None = 0,
        RequiredPartition = 0x0000000000000001,
        ReadOnly = 0x1000000000000000,
        HiddenPartiton = 0x4000000000000000
    }
}
