/*
 * Device availability states numbered 0 to 21 with no gaps.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// DefaultValue names Unknown (2), but an uninitialized field holds 0, which is None; the two
    /// are distinct members.
    /// </summary>
    [DefaultValue(DeviceAvailabilityState.Unknown)]
    public enum DeviceAvailabilityState
    {
        None = 0,
        Other = 1,
        Unknown = 2,
        Running = 3,
        Warning = 4,
        InTest = 5,
        NotApplicable = 6,
        PowerOff = 7,
        Offline = 8,
        OffDuty = 9,
        Degraded = 10,
        NotInstalled = 11,
        InstallError = 12,
        PowerSaveUnknown = 13,
        PowerSaveLowPowerMode = 14,
        PowerSaveStandby = 15,
        PowerCycle = 16,
        PowerSaveWarning = 17,
        Paused = 18,
        NotReady = 19,
        NotConfigured = 20,
        Quiesced = 21,
    }
}
