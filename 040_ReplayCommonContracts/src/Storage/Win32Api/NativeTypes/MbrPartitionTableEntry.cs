/*
 * Byte-packed layout of one MBR partition table entry, with constants for the active flag and the
 * NTFS type byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Storage.Win32Api.NativeTypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct MbrPartitionTableEntry
    {
        public const byte ActiveFlag = 0x80;

        /// <summary>
        /// Compared against ActiveFlag to tell whether the partition is marked active.
        /// </summary>
        public byte Active;

        [MarshalAs(UnmanagedType.Struct)]
        public CylinderHeadSector StartCylinderHeadSector;

        public byte Type;

        [MarshalAs(UnmanagedType.Struct)]
        public CylinderHeadSector EndCylinderHeadSector;

        public uint StartSectorOffset;

        public uint SectorLength;

        public const byte TypeNtfs = 0x07;
    }
}
