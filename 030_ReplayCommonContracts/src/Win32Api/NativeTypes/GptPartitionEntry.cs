using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// One 128-byte entry of a GPT partition table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct GptPartitionEntry
    {
        public Guid PartitionTypeGuid;

        public Guid UniquePartitionGuid;

        public ulong StartingLba;

        public ulong EndingLba;

        public ulong Attributes;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string PartitionName;
    }
}
