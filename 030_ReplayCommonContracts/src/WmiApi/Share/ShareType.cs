namespace Replay.Common.Contracts.WmiApi.Share
{
    /// <summary>
    /// This enumeration describes the type of shared resource avaible.
    /// </summary>
    public enum ShareType : uint
    {
        DiskDrive = 0x00000000,

        PrintQueue = 0x00000001,

        Device = 0x00000002,

        Ipc = 0x00000003,

        /// <summary>
        /// Admin variants set the high bit, 0x80000000, on the base type, so DiskDriveAdmin is
        /// DiskDrive with that bit added. Masking with 0x7FFFFFFF gives the base kind.
        /// </summary>
        DiskDriveAdmin = 0x80000000,

        PrintQueueAdmin = 0x80000001,

        DeviceAdmin = 0x80000002,

        IpcAdmin = 0x80000003
    }
}
