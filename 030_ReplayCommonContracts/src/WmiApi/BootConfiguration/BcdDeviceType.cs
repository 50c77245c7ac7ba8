namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    /// <summary>
    /// Device kinds stored in BCD device elements. The numeric values are persisted in the store
    /// and must not be renumbered.
    /// </summary>
    public enum BcdDeviceType
    {
        /// <summary>
        /// Volume where windows is installed
        /// </summary>
        BootDevice = 1,

        /// <summary>
        /// Virtual disk VHD volume
        /// </summary>
        PartitionDevice = 2,

        /// <summary>
        /// Device backed by a file, with a parent device (see IBcdFileDeviceElement).
        /// </summary>
        FileDevice = 3,

        /// <summary>
        /// RamDiskVolume
        /// </summary>
        RamDiskDevice = 4,

        /// <summary>
        /// Kind for devices that match none of the others.
        /// </summary>
        UnknownDevice = 5
    }
}
