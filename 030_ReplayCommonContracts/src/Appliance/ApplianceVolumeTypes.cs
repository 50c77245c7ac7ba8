/*
 * Bit flags for volume roles, combined with OR. For example, Repository | VirtualStandby is 6.
 */
using System;

namespace Replay.Common.Contracts.Appliance
{
    [Flags]
    public enum ApplianceVolumeTypes
    {
        None = 0,
        WindowsBackup = 1 << 0,
        Repository = 1 << 1,
        VirtualStandby = 1 << 2,
    }
}
