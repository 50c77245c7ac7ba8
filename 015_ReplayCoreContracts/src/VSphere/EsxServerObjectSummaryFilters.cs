/*
 * Combinable flags: VirtualMachine | HostSystem gives 3; None (0) sets no bit.
 */
using System;

namespace Replay.Core.Contracts.VSphere {
    [Flags]
    public enum EsxServerObjectSummaryFilters
    {
        None = 0x0,
        VirtualMachine = 0x1,
        HostSystem = 0x2
    }
}
