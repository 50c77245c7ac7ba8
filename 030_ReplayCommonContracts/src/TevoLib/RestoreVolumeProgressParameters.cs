/*
 * RestoreVolumeCallback receives a raw pointer and returns an int. The struct below uses
 * sequential layout with 8-byte packing, so it can be marshaled from such a pointer. Its size is
 * 552 bytes: three longs (24), four uints (16) and the 512-byte inline name.
 */
namespace Replay.Common.Contracts.TevoLib
{
    using System;
    using System.Runtime.InteropServices;

    public delegate int RestoreVolumeCallback(IntPtr parameters);

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct RestoreVolumeProgressParameters
    {
        public long TotalBytesToRestore;
        public long BytesRestoredSoFar;
        public long RestoreTimestamp;
        public uint RestoreEpoch;
        public uint RestoreFlags;
        public uint NewEpoch;
        public uint RestoreVolumeNameLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.U1)]
        public byte[] RestoreVolumeName;
    }
}
