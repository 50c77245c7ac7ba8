/*
 * Bit flags combined with OR. For example, Rollback | NonVss gives 5.
 */
using System;

namespace Replay.Common.Contracts.HyperV
{
    [Flags]
    public enum StableStateFlags
    {
        None = 0,
        Rollback = 1,
        VssRequired = 2,
        NonVss = 4
    }
}
