using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Storage.Win32Api.NativeTypes
{
    /// <summary>
    /// 3-byte CHS address of an MBR entry: head, then sector (bits 0-5) with the cylinder's two high
    /// bits (6-7), then the cylinder's low byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CylinderHeadSector
    {
        public byte Head;

        public byte Sector;

        public byte Cylinder;
    }
}
