/*
 * Lays out disk geometry fields sequentially for native marshalling, and the product Cylinders ×
 * TracksPerCylinder × SectorsPerTrack × BytesPerSector gives the geometric size in bytes.
 */
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine
{
    /// <summary>
    /// Represents a disk drive's geometry information
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct DiskGeometry
    {
        public ulong Cylinders;
        public uint MediaType;
        public uint TracksPerCylinder;
        public uint SectorsPerTrack;
        public uint BytesPerSector;
    };
}
