namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// A disk bus type
    /// </summary>
    public enum DiskBusType
    {
        /// <summary>
        /// Undifined bus type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// SCSI bus type.
        /// </summary>
        Scsi = 1,

        /// <summary>
        /// ATAPI bus type.
        /// </summary>
        Atapi = 2,

        /// <summary>
        /// ATA bus type.
        /// </summary>
        Ata = 3,

        /// <summary>
        /// Firewire (1394) bus type.
        /// </summary>
        Ieee1394 = 4,

        /// <summary>
        /// SSA bus type.
        /// </summary>
        Ssa = 5,

        /// <summary>
        /// Fiber Channel bus type.
        /// </summary>
        FibreChannel = 6,

        /// <summary>
        /// USB bus type.
        /// </summary>
        Usb = 7,

        /// <summary>
        /// RAID bus type.
        /// </summary>
        Raid = 8,

        /// <summary>
        /// iSCSI bus type.
        /// </summary>
        Iscsi = 9,

        /// <summary>
        /// Serial Attached SCSI (SAS) bus type.
        /// </summary>
        Sas = 10,

        /// <summary>
        /// Serial ATA (SATA) bus type.
        /// </summary>
        Sata = 11,

        /// <summary>
        /// Secure Digital (SD) bus type.
        /// </summary>
        Sd = 12,

        /// <summary>
        /// Multimedia card (MMC) bus type.
        /// </summary>
        Mmc = 13,

        /// <summary>
        /// Virtual disk.
        /// </summary>
        Virtual = 14,

        /// <summary>
        /// File-backed virtual disk.
        /// </summary>
        FileBackedVirtual = 15,

        /// <summary>
        /// Storage spaces.
        /// </summary>
        StorageSpaces = 16,

        /// <summary>
        /// NVMe bus type.
        /// </summary>
        Nvme = 17,
    }
}
