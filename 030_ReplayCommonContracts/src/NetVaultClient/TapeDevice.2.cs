namespace Replay.Common.Contracts.NetVaultClient
{
    /// <summary>
    /// Type tells virtual from physical devices, while Class tells a standalone device from a
    /// library.
    /// </summary>
    public enum TapeDeviceType
    {
        Unknown = 0,
        VirtualDiskDevice = 1,
        VirtualTapeLibrary = 2,
        PhysicalDrive = 3,
        PhysicalLibrary = 4
    }

    public enum TapeDeviceClass
    {
        Unknown = 0,
        StandaloneDevice = 1,
        TapeLibrary = 2
    }
}
