/*
 * Core protection choices; Both is LicensePortalId OR SecurityKey, value 3.
 */
namespace Replay.Core.Contracts.O3E.Phantom
{
    public enum CoreProtectionMethod
    {
        None = (0),
        LicensePortalId = (1),
        SecurityKey = (2),
        Both = (LicensePortalId | SecurityKey) //(3)
    }
}
