namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// Byte values of the MBR partition-table system ID. Several IDs are shared by two names (0x0F,
    /// 0x42, 0xFE). For such a value, ToString and Enum.GetName may return either alias, so compare
    /// the numeric values and do not compare names. Because of the duplicate values, a switch over
    /// this enum cannot have case labels for both aliases of the same value. The gaps in the
    /// numbering (for example 0x0D) are IDs that have no member here. A byte read from disk that
    /// has no member still casts without error, so check Enum.IsDefined before treating it as
    /// known.
    /// </summary>
    public enum PartitionType : byte
    {
        /// <summary>
        /// Not used.
        /// </summary>
        PartitionEntryUnused = 0x00,
        /// <summary>
        /// 12-bit FAT (Figure 4-7 in EFI).
        /// </summary>
        PartitionFat12 = 0x01,
        /// <summary>
        /// XENIX® root. 
        /// </summary>
        PartitionXenixRoot = 0x02,
        /// <summary>
        /// XENIX® usr.
        /// </summary>
        PartitionXenixUsr = 0x03,
        /// <summary>
        /// 16-bit FAT. partition smaller than 32MB.
        /// </summary>
        PartitionFat16 = 0x04,
        /// <summary>
        /// Extended partition entry.
        /// </summary>
        PartitionExtended = 0x05,
        /// <summary>
        /// Large partition = 32MB and < 2GB.
        /// </summary>
        PartitionFat16BigDos = 0x06,
        /// <summary>
        /// OS/2 installable file system.
        /// </summary>
        PartitionIfs = 0x07,
        /// <summary>
        /// AIX boot partition.
        /// </summary>
        PartitionAix = 0x08,
        /// <summary>
        /// SplitDrive.
        /// </summary>
        PartitionAixBoot = 0x09,
        /// <summary>
        /// Boot manager.
        /// </summary>
        PartitionOS2BootManager = 0x0A,
        /// <summary>
        /// FAT32 partition up to 2047GB. Used when BPB_TotSec32 != 0 (volume = 65537 sectors) or when CHS sector > 1024.
        /// </summary>
        PartitionFat32 = 0x0B,
        /// <summary>
        /// FAT32 partition up to 2047GB. INT 13 addressing. Used when BPB_TotSec32 != 0 (volume = 65537 sectors) or
        /// when CHS sector > 1024.
        /// </summary>
        PartitionFat32Lba = 0x0C,
        /// <summary>
        /// Hidden FAT32 partition, INT 13 addressing.
        /// </summary>
        PartitionHiddenFat32Lba = 0x1C,
        /// <summary>
        /// FAT16 partition up to 2047GB. INT 13 addressing. Used when BPB_TotSec32 != 0 (volume = 65537 sectors) or
        /// when CHS sector > 1024.
        /// </summary>
        PartitionFat16Lba = 0x0E,
        /// <summary>
        /// Extended partition entry with >2GB partition.
        /// </summary>
        PartitionExtdLba = 0x0F,
        /// <summary>
        /// Same value as PartitionExtdLba. A parsed 0x0F matches both names.
        /// </summary>
        PartitionXInt13Extended = 0x0F,
        /// <summary>
        /// MSR partition (V2-6.3.3).
        /// </summary>
        PartitionMsr = 0x23,
        /// <summary>
        /// Hidden Windows RE.
        /// </summary>
        PartitionRecovery = 0x27,
        /// <summary>
        /// Old Linux.
        /// </summary>
        PartitionOldLinux = 0x41,
        /// <summary>
        /// Old swap.
        /// </summary>
        PartitionOldSwap = 0x42,
        /// <summary>
        /// Logical disk manager partition.
        /// </summary>
        PartitionLdm = 0x42,
        /// <summary>
        /// Old Linux native.
        /// </summary>
        PartitionOldLinuxNative = 0x43,
        /// <summary>
        /// Unix System V.
        /// </summary>
        PartitionUnix = 0x63,
        /// <summary>
        /// NTFT partition.
        /// </summary>
        PartitionNtft = 0x80,
        /// <summary>
        /// Linux swap partition.
        /// </summary>
        PartitionLinuxSwap = 0x82,
        /// <summary>
        /// Linux file system.
        /// </summary>
        PartitionLinux = 0x83,
        /// <summary>
        /// Hibernation or hidden file system.
        /// </summary>
        PartitionHibernativeOrHiddenFs = 0x84,
        /// <summary>
        /// Linux extended partition.
        /// </summary>
        PartitionLinuxExtended = 0x85,
        /// <summary>
        /// Old Linux RAID.
        /// </summary>
        PartitionOldLinuxRaid = 0x86,
        /// <summary>
        /// Linux plaintext file system.
        /// </summary>
        PartitionLinuxPlaintext = 0x88,
        /// <summary>
        /// Linux LVM.
        /// </summary>
        PartitionLinuxLvm = 0x8E,
        /// <summary>
        /// Linux hidden file system.
        /// </summary>
        PartitionLinuxHiddenFileSystem = 0x93,
        /// <summary>
        /// FreeBSD slice or HPFS or NTFS mirrored master volume.
        /// </summary>
        PartitionBsdiOrHpfsNtfsMirroredMasterVolume = 0xB7,
        /// <summary>
        /// Acronis backup partition.
        /// </summary>
        PartitionAcronisBackup = 0xBC,
        /// <summary>
        /// NTFT-synchronized partition.
        /// </summary>
        PartitionValidNtft = 0xC0,
        /// <summary>
        /// Linux hidden native file system.
        /// </summary>
        PartitionLinuxHiddenNativeFileSystem = 0xC2,
        /// <summary>
        /// Linux hidden swap partition.
        /// </summary>
        PartitionLinuxSwapHidden = 0xC3,
        /// <summary>
        /// Protected MBR, filesystem in another el-Torito image.
        /// </summary>
        PartitionNonFsData = 0xDA,
        /// <summary>
        /// Torritix EISA diagnostic.
        /// </summary>
        PartitionTorritixEisaFat32 = 0xDB,
        /// <summary>
        /// Torritix EISA diagnostic.
        /// </summary>
        PartitionTorritixEisaFat16 = 0xDE,
        /// <summary>
        /// LUKS encrypted partition.
        /// </summary>
        PartitionLinuxLuks = 0xE8,
        /// <summary>
        /// GPT's protective MBR.
        /// </summary>
        PartitionGptProtectiveMbr = 0xEE,
        /// <summary>
        /// EFI file system.
        /// </summary>
        PartitionEfiFat = 0xEF,
        /// <summary>
        /// Linux RISC boot partition.
        /// </summary>
        PartitionLinuxRisc = 0xF0,
        /// <summary>
        /// Linux ext2/ext3 persistent-cache partition.
        /// </summary>
        PartitionLinuxExt2Ext3PersistentCache = 0xF9,
        /// <summary>
        /// VMware VMFS.
        /// </summary>
        PartitionVMwareVMFs = 0xFB,
        /// <summary>
        /// VMware kcore crash protection.
        /// </summary>
        PartitionVMwareVMKCore = 0xFC,
        /// <summary>
        /// Linux RAID.
        /// </summary>
        PartitionLinuxRaid = 0xFD,
        /// <summary>
        /// Old Linux LVM.
        /// </summary>
        PartitionOldLinuxLvm = 0xFE,
        /// <summary>
        /// Same value as PartitionOldLinuxLvm. 0xFE on its own cannot tell the two apart.
        /// </summary>
        PartitionDiskAdministrationHidden = 0xFE,
        /// <summary>
        /// SCO bad block table.
        /// </summary>
        PartitionXenixBadBlockTable = 0xFF
    }
}
