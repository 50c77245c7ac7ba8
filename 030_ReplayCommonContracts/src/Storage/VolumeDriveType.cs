namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// Volume drive type.
    /// </summary>
    public enum VolumeDriveType
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// An invalid path.
        /// </summary>
        InvalidRootPath = 1,

        /// <summary>
        /// A removable disk.
        /// </summary>
        Removable = 2,

        /// <summary>
        /// A fixed disk.
        /// </summary>
        Fixed = 3,

        /// <summary>
        /// A network volume.
        /// </summary>
        Remote = 4,

        /// <summary>
        /// CD-ROM.
        /// </summary>
        CdRom = 5,

        /// <summary>
        /// RAM Disk.
        /// </summary>
        RamDisk = 6,
    }
}
