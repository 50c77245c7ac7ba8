/*
 * Value types describing where a volume sits on physical disks: DiskExtent holds a disk number, a
 * starting offset and a length and compares field by field, and VolumeDiskExtents collects such
 * extents in a list created empty at construction.
 */
using Replay.Common.Contracts.Storage.Win32Api;
using System.Collections;
using System.Collections.Generic;

namespace Replay.Common.Implementation.Win32Api
{
    public struct DiskExtent : IDiskExtent
    {
        public uint DiskNumber { get; set; }
        public ulong StartingOffset { get; set; }
        public ulong ExtentLength { get; set; }

        public static bool operator == (DiskExtent leftHandSide, DiskExtent rightHandSide)
        {
          return leftHandSide.DiskNumber == rightHandSide.DiskNumber
                && leftHandSide.StartingOffset == rightHandSide.StartingOffset
                && leftHandSide.ExtentLength == rightHandSide.ExtentLength;
        }

        public static bool operator != (DiskExtent leftHandSide, DiskExtent rightHandSide)
        {
            return !(leftHandSide == rightHandSide);
        }

        public override bool Equals (object obj)
        {
            // Only a boxed DiskExtent can compare equal, so null or any other IDiskExtent
            // implementation gives false.
            return obj is DiskExtent && this == (DiskExtent)obj;
        }
       public override int GetHashCode ()
       {
               // XOR of the three field hashes, so extents that are equal under == always share a
               // hash code.
               return DiskNumber.GetHashCode()
                   ^ StartingOffset.GetHashCode()
                   ^ ExtentLength.GetHashCode();
       }
    }
    public class VolumeDiskExtents : IVolumeDiskExtents
    {
        public VolumeDiskExtents()
        {
            DiskExtents = new List<IDiskExtent>();
        }

        public ICollection<IDiskExtent> DiskExtents { get; private set; }
    }
}
