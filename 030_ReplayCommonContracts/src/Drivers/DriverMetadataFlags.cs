/*
 * Bit flags for driver volume state. For example, VolumeEnabled | CleanShutdown is 3.
 */
using System;

namespace Replay.Common.Contracts.Drivers
{
    [Flags]
    public enum DriverMetadataFlags
    {
        None = 0,
        VolumeEnabled = 1 << 0,
        CleanShutdown = 1 << 1,
        CleanDismount = 1 << 2
    }
}
