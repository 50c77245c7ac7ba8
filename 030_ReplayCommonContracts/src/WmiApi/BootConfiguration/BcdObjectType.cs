/*
 * BCD object kinds passed to IBcdStore.CreateObject; Loader matches
 * BcdConstants.BcdLibraryApplicationOSLoader.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum BcdObjectType
    {
        /// <summary>
        /// Same value as BcdConstants.BcdLibraryRamDiskOptions.
        /// </summary>
        DeviceOptions = 0x30000000,
        Loader = 0x10200003,
        BootManager = 0x10100002
    }
}
