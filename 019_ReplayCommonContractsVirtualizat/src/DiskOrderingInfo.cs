/*
 * Carries the boot disk numbers in the shape that IVirtualMachine.ReorderDisks accepts.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public class DiskOrderingInfo
    {
        public DiskOrderingInfo()
        {
            // Starts as an empty list, so readers need no null check unless a caller assigns null.
            BootDiskNumbers = new List<uint>();
        }

        public IEnumerable<uint> BootDiskNumbers { get; set; }
    }
}
