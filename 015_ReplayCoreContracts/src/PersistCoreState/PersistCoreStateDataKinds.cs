/*
 * Flags that select which parts of core state are persisted; the kinds can be combined with
 * bitwise OR.
 */
using System;

namespace Replay.Core.Contracts.PersistCoreState
{
    [Flags]
    public enum PersistCoreStateDataKinds
    {
        None = 0,
        ProtectedMachinesInfo = (1 << 0),
        InboundReplicatedMachinesInfo = (1 << 1),
        OutboundReplicatedMachinesInfo = (1 << 2),
        RepositoriesInfo = (1 << 3),
        /// <summary>
        /// -1 &lt;&lt; 28 is 0xF0000000, so its complement is 0x0FFFFFFF, which sets the low 28
        /// bits: the four defined flags and 24 unused ones.
        /// </summary>
        All = ~(-1 << 28)
    }
}
