/*
 * Bit flags for a Linux volume's state, stored as a 32-bit unsigned value, so several can be set
 * at once and None means no bit is set.
 */
using System;

namespace Replay.Common.Implementation.Drivers
{
    [Flags]
    public enum VolumeStateFlagsLinux : UInt32
    {
        None = 0,
        Enabled = 0x00000001,
        Clean = 0x00000002,
        Restoring = 0x00000004,
        DeltaPrepare = 0x00000010,
        RestoreInit = 0x00000008,
        IsCsv = 0x00010000
    }
}
