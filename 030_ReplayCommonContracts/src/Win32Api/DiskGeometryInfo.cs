/*
 * Value type holding a disk's geometry and capacity, with value equality over all six fields and a
 * multi-line text dump for logs. The equality operators, Equals and GetHashCode all use the same
 * six fields, so adding a field means updating each of them together.
 */
using System;
using System.Globalization;
using System.Text;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Win32Api
{
    public struct DiskGeometryInfo
    {
        public UInt64 Cylinders { get; set; }

        public MediaType MediaType { get; set; }

        public UInt32 TracksPerCylinder { get; set; }

        public UInt32 SectorsPerTrack { get; set; }

        public UInt32 BytesPerSector { get; set; }

        public UInt64 Capacity { get; set; }

        public static bool operator ==(DiskGeometryInfo leftHandSide, DiskGeometryInfo rightHandSide)
        {
            return leftHandSide.Cylinders == rightHandSide.Cylinders 
                && leftHandSide.MediaType == rightHandSide.MediaType 
                && leftHandSide.TracksPerCylinder == rightHandSide.TracksPerCylinder 
                && leftHandSide.SectorsPerTrack == rightHandSide.SectorsPerTrack 
                && leftHandSide.BytesPerSector == rightHandSide.BytesPerSector 
                && leftHandSide.Capacity == rightHandSide.Capacity;
        }

        public static bool operator !=(DiskGeometryInfo leftHandSide, DiskGeometryInfo rightHandSide)
        {
            return !(leftHandSide == rightHandSide);
        }

        public override bool Equals(Object obj)
        {
            // The type check runs first, so null or an object of another type returns false before
            // the unboxing cast is reached.
            return obj is DiskGeometryInfo && this == (DiskGeometryInfo) obj;
        }

        public override int GetHashCode()
        {
            // The hash XORs the field hashes, so equal geometries always hash equal. It ignores
            // field order, though: swapping the TracksPerCylinder and SectorsPerTrack values, for
            // example 16 and 63, gives the same hash.
            return (Cylinders.GetHashCode() ^ MediaType.GetHashCode() ^ TracksPerCylinder.GetHashCode() ^ SectorsPerTrack.GetHashCode()
                ^ BytesPerSector.GetHashCode() ^ Capacity.GetHashCode());
        }

        public String GetDebugInfo()
        {
            var sbDebugInfo = new StringBuilder();

            // The header line ends with Environment.NewLine, while each field line ends with a
            // bare \n, so line endings are mixed on Windows.
            sbDebugInfo.AppendLine("[DiskGeometryInfo:");
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tCylinders='{0}'\n", Cylinders);
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tMediaType='{0}'\n", MediaType);
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tTracksPerCylinder='{0}'\n", TracksPerCylinder);
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tSectorsPerTrack='{0}'\n", SectorsPerTrack);
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tBytesPerSector='{0}'\n", BytesPerSector);
            sbDebugInfo.AppendFormat(CultureInfo.InvariantCulture, "\tCapacity='{0}']\n", Capacity);

            return sbDebugInfo.ToString();
        }
    }
}
