/*
 * Read-only record of three disk space counts, set once by the constructor: space available to the
 * user, the user's total, and total free space.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public class DiskFreeSpaceInfo
    {
        public DiskFreeSpaceInfo(UInt64 available, UInt64 total, UInt64 totalFree)
        {
            UserAvailable = available;
            UserTotal = total;
            TotalFree = totalFree;
        }

        public UInt64 UserAvailable { get; private set; }

        public UInt64 UserTotal { get; private set; }

        public UInt64 TotalFree { get; private set; }
    }
}
