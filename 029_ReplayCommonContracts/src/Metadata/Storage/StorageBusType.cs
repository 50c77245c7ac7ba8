namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Enumeration of possible values for Windows disk drive BusType property
    /// </summary>
    public enum StorageBusType
    {
        Unknown = 0,
        Scsi = 1,
        Atapi = 2,
        Ata = 3,
        Type1394 = 4,
        Ssa = 5,
        Fibre = 6,
        Usb = 7,
        Raid = 8,
        Iscsi = 9,
        Sas = 10,
        Sata = 11,
        Sd = 12,
        Mmc = 13,
        Virtual = 14,
        FileBackedVirtual = 15,
        Spaces = 16,
        /// <summary>
        /// Max and MaxReserved are bounds rather than bus kinds.
        /// </summary>
        Max = 17,
        MaxReserved = 127,
    }
}
