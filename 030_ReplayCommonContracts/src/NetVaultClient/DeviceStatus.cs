/*
 * Tape device states, numbered 0 to 15. Zero is None, so an unset field reads as None rather than
 * Unavailable or Online.
 */
namespace Replay.Common.Contracts.NetVaultClient
{
    public enum DeviceStatus
    {
        None = 0,
        Unavailable = 1,
        Online = 2,
        Offline = 3,
        Unlicensed = 4,
        Bad = 5,
        Restarting = 6,
        Blocked = 7,
        Available = 8,
        Unmapped = 9,
        ForcedOffline = 10,
        ForcedOnline = 11,
        ForcedUnload = 12,
        Full = 13,
        LicenseExpired = 14,
        LicenseExceeded = 15
    }
}
