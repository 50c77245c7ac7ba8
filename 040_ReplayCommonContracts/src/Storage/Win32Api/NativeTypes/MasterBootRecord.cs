using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Storage.Win32Api.NativeTypes
{
    /// <summary>
    /// The 512-byte first sector of an MBR disk: 446 bytes of boot code, four 16-byte partition
    /// entries and the 0xAA55 signature.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MasterBootRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 446, ArraySubType = UnmanagedType.U1)]
        public byte[] BootCode;

        public MbrPartitionTableEntry PartitionTableEntry1;

        public MbrPartitionTableEntry PartitionTableEntry2;

        public MbrPartitionTableEntry PartitionTableEntry3;

        public MbrPartitionTableEntry PartitionTableEntry4;

        public ushort Signature;

        public IEnumerable<MbrPartitionTableEntry> EnumeratePartitionTableEntries()
        {
            yield return PartitionTableEntry1;
            yield return PartitionTableEntry2;
            yield return PartitionTableEntry3;
            yield return PartitionTableEntry4;
        }
    }
}
