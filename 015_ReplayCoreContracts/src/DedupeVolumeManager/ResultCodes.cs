/*
 * Declares a 64-bit flag set of dedupe volume manager result codes, so one ulong can carry several
 * failure bits at once and callers test them with bitwise AND or HasFlag. Members fall into three
 * groups by prefix: Dvm on bits 0 to 39, Rpfs on bits 40 and 42 to 59, and Nas on bits 60 to 63.
 * Zero means success and all 64 bits set means unknown. Each member carries a DisplayAttribute
 * whose Name is a resource key resolved against ResultCodesLocalization, so
 * DisplayAttribute.GetName returns the localized text rather than the key itself.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// [Flags] makes ToString and Enum.Parse treat combined values as comma-separated member names:
    /// DvmNoMemory | DvmBlockRead is 2 + 512 = 514 and prints as "DvmNoMemory, DvmBlockRead". The
    /// ulong base type is needed because members reach bit 63, and an int or uint base could not
    /// hold 1ul &lt;&lt; 32 or anything above it.
    /// </summary>
    [Flags]
    public enum ResultCodes : ulong
    {
        /// <summary>
        /// Zero has no bits set, so a result equal to DvmSuccess carries no failures. Test it with
        /// equality, because value.HasFlag(DvmSuccess) and (value &amp; DvmSuccess) == DvmSuccess
        /// are true for every value, failures included.
        /// </summary>
        [Display(Name = "ResultCodes_DvmSuccess", ResourceType = typeof(ResultCodesLocalization))]
        DvmSuccess = 0,
        /// <summary>
        /// From here each failure owns one bit, 1 &lt;&lt; n, so the bit index fixes the numeric
        /// value: DvmBadOpCode is bit 0 (1), DvmNoMemory bit 1 (2), DvmNoRecord bit 2 (4).
        /// Renumbering a member changes its value wherever that number is stored or compared.
        /// </summary>
        [Display(Name = "ResultCodes_DvmBadOpCode", ResourceType = typeof(ResultCodesLocalization))]
        DvmBadOpCode = 1 << 0,
        [Display(Name = "ResultCodes_DvmNoMemory", ResourceType = typeof(ResultCodesLocalization))]
        DvmNoMemory = 1 << 1,
        [Display(Name = "ResultCodes_DvmNoRecord", ResourceType = typeof(ResultCodesLocalization))]
        DvmNoRecord = 1 << 2,
        [Display(Name = "ResultCodes_DvmNoBlock", ResourceType = typeof(ResultCodesLocalization))]
        DvmNoBlock = 1 << 3,
        [Display(Name = "ResultCodes_DvmCompression", ResourceType = typeof(ResultCodesLocalization))]
        DvmCompression = 1 << 4,
        [Display(Name = "ResultCodes_DvmDecompression", ResourceType = typeof(ResultCodesLocalization))]
        DvmDecompression = 1 << 5,
        [Display(Name = "ResultCodes_DvmDedupe", ResourceType = typeof(ResultCodesLocalization))]
        DvmDedupe = 1 << 6,
        [Display(Name = "ResultCodes_DvmDelete", ResourceType = typeof(ResultCodesLocalization))]
        DvmDelete = 1 << 7,
        [Display(Name = "ResultCodes_DvmVolumeFull", ResourceType = typeof(ResultCodesLocalization))]
        DvmVolumeFull = 1 << 8,
        [Display(Name = "ResultCodes_DvmBlockRead", ResourceType = typeof(ResultCodesLocalization))]
        DvmBlockRead = 1 << 9,
        [Display(Name = "ResultCodes_DvmBlockWrite", ResourceType = typeof(ResultCodesLocalization))]
        DvmBlockWrite = 1 << 10,
        [Display(Name = "ResultCodes_DvmBadRecord", ResourceType = typeof(ResultCodesLocalization))]
        DvmBadRecord = 1 << 11,
        [Display(Name = "ResultCodes_DvmInconsistentCache", ResourceType = typeof(ResultCodesLocalization))]
        DvmInconsistentCache = 1 << 12,
        [Display(Name = "ResultCodes_DvmChecksum", ResourceType = typeof(ResultCodesLocalization))]
        DvmChecksum = 1 << 13,
        [Display(Name = "ResultCodes_DvmTermination", ResourceType = typeof(ResultCodesLocalization))]
        DvmTermination = 1 << 14,
        [Display(Name = "ResultCodes_DvmFileSystemUnmounted", ResourceType = typeof(ResultCodesLocalization))]
        DvmFileSystemUnmounted = 1 << 15,
        [Display(Name = "ResultCodes_DvmInvalidFileSystem", ResourceType = typeof(ResultCodesLocalization))]
        DvmInvalidFileSystem = 1 << 16,
        [Display(Name = "ResultCodes_DvmUnmountFailed", ResourceType = typeof(ResultCodesLocalization))]
        DvmUnmountFailed = 1 << 17,
        [Display(Name = "ResultCodes_DvmMountFailed", ResourceType = typeof(ResultCodesLocalization))]
        DvmMountFailed = 1 << 18,
        [Display(Name = "ResultCodes_DvmFileSystemMounted", ResourceType = typeof(ResultCodesLocalization))]
        DvmFileSystemMounted = 1 << 19,
        [Display(Name = "ResultCodes_DvmInvalidDevice", ResourceType = typeof(ResultCodesLocalization))]
        DvmInvalidDevice = 1 << 20,
        [Display(Name = "ResultCodes_DvmFlush", ResourceType = typeof(ResultCodesLocalization))]
        DvmFlush = 1 << 21,
        [Display(Name = "ResultCodes_DvmPersistCache", ResourceType = typeof(ResultCodesLocalization))]
        DvmPersistCache = 1 << 22,
        [Display(Name = "ResultCodes_DvmInvalidVolume", ResourceType = typeof(ResultCodesLocalization))]
        DvmInvalidVolume = 1 << 23,
        [Display(Name = "ResultCodes_DvmVolumeMounted", ResourceType = typeof(ResultCodesLocalization))]
        DvmVolumeMounted = 1 << 24,
        [Display(Name = "ResultCodes_DvmVolumeUnmounted", ResourceType = typeof(ResultCodesLocalization))]
        DvmVolumeUnmounted = 1 << 25,
        [Display(Name = "ResultCodes_DvmInvalidMode", ResourceType = typeof(ResultCodesLocalization))]
        DvmInvalidMode = 1 << 26,
        [Display(Name = "ResultCodes_DvmFSResize", ResourceType = typeof(ResultCodesLocalization))]
        DvmFSResize = 1 << 27,
        [Display(Name = "ResultCodes_DvmFSSize", ResourceType = typeof(ResultCodesLocalization))]
        DvmFSSize = 1 << 28,
        [Display(Name = "ResultCodes_DvmBadIV", ResourceType = typeof(ResultCodesLocalization))]
        DvmBadIV = 1 << 29,
        [Display(Name = "ResultCodes_DvmBadKey", ResourceType = typeof(ResultCodesLocalization))]
        DvmBadKey = 1 << 30,
        /// <summary>
        /// The operand is 1u because 1 &lt;&lt; 31 on an int gives the negative int.MinValue, which
        /// as a constant cannot be converted to the ulong base type; 1u &lt;&lt; 31 yields
        /// 2147483648, bit 31.
        /// </summary>
        [Display(Name = "ResultCodes_DvmEncrypt", ResourceType = typeof(ResultCodesLocalization))]
        DvmEncrypt = 1u << 31,
        /// <summary>
        /// From bit 32 on the operand must be 1ul. C# masks an int or uint shift count to its low
        /// five bits, so 1 &lt;&lt; 32 would evaluate to 1 and collide with DvmBadOpCode, while 1ul
        /// &lt;&lt; 32 gives 4294967296.
        /// </summary>
        [Display(Name = "ResultCodes_DvmDecrypt", ResourceType = typeof(ResultCodesLocalization))]
        DvmDecrypt = 1ul << 32,
        [Display(Name = "ResultCodes_DvmInvalidArgs", ResourceType = typeof(ResultCodesLocalization))]
        DvmInvalidArgs = 1ul << 33,
        [Display(Name = "ResultCodes_DvmMissingArgs", ResourceType = typeof(ResultCodesLocalization))]
        DvmMissingArgs = 1ul << 34,
        [Display(Name = "ResultCodes_DvmFSIO", ResourceType = typeof(ResultCodesLocalization))]
        DvmFSIO = 1ul << 35,
        [Display(Name = "ResultCodes_DvmFSIncomplete", ResourceType = typeof(ResultCodesLocalization))]
        DvmFSIncomplete = 1ul << 36,
        [Display(Name = "ResultCodes_DvmOverlappedRecords", ResourceType = typeof(ResultCodesLocalization))]
        DvmOverlappedRecords = 1ul << 37,
        [Display(Name = "ResultCodes_DvmBadRecordsDeleted", ResourceType = typeof(ResultCodesLocalization))]
        DvmBadRecordsDeleted = 1ul << 38,
        [Display(Name = "ResultCodes_DvmErrorBadVolumeMbr", ResourceType = typeof(ResultCodesLocalization))]
        DvmErrorBadVolumeMbr = 1ul << 39,
        /// <summary>
        /// Rpfs codes start at bit 40, but no member uses bit 41, so RpfsInodeAllocation on the
        /// next line is bit 42. A result with bit 41 set has no name of its own, and ToString
        /// prints such a value as a plain number.
        /// </summary>
        [Display(Name = "ResultCodes_RpfsInvalidArgs", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidArgs = 1ul << 40,
        [Display(Name = "ResultCodes_RpfsInodeAllocation", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInodeAllocation = 1ul << 42,
        [Display(Name = "ResultCodes_RpfsDataAllocation", ResourceType = typeof(ResultCodesLocalization))]
        RpfsDataAllocation = 1ul << 43,
        [Display(Name = "ResultCodes_RpfsInodeWrite", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInodeWrite = 1ul << 44,
        [Display(Name = "ResultCodes_RpfsReadData", ResourceType = typeof(ResultCodesLocalization))]
        RpfsReadData = 1ul << 45,
        [Display(Name = "ResultCodes_RpfsWriteData", ResourceType = typeof(ResultCodesLocalization))]
        RpfsWriteData = 1ul << 46,
        [Display(Name = "ResultCodes_RpfsInvalidVolume", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidVolume = 1ul << 47,
        [Display(Name = "ResultCodes_RpfsVolumeUnmounted", ResourceType = typeof(ResultCodesLocalization))]
        RpfsVolumeUnmounted = 1ul << 48,
        [Display(Name = "ResultCodes_RpfsFileSizeInvalid", ResourceType = typeof(ResultCodesLocalization))]
        RpfsFileSizeInvalid = 1ul << 49,
        [Display(Name = "ResultCodes_RpfsInodeRead", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInodeRead = 1ul << 50,
        [Display(Name = "ResultCodes_RpfsInvalidInode", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidInode = 1ul << 51,
        [Display(Name = "ResultCodes_RpfsInvalidIndirect", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidIndirect = 1ul << 52,
        [Display(Name = "ResultCodes_RpfsInvalidOffset", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidOffset = 1ul << 53,
        [Display(Name = "ResultCodes_RpfsMetadataRead", ResourceType = typeof(ResultCodesLocalization))]
        RpfsMetadataRead = 1ul << 54,
        [Display(Name = "ResultCodes_RpfsFileRead", ResourceType = typeof(ResultCodesLocalization))]
        RpfsFileRead = 1ul << 55,
        [Display(Name = "ResultCodes_RpfsInvalidFile", ResourceType = typeof(ResultCodesLocalization))]
        RpfsInvalidFile = 1ul << 56,
        [Display(Name = "ResultCodes_RpfsExtendFailed", ResourceType = typeof(ResultCodesLocalization))]
        RpfsExtendFailed = 1ul << 57,
        [Display(Name = "ResultCodes_RpfsFileWrite", ResourceType = typeof(ResultCodesLocalization))]
        RpfsFileWrite = 1ul << 58,
        [Display(Name = "ResultCodes_RpfsImproperClose", ResourceType = typeof(ResultCodesLocalization))]
        RpfsImproperClose = 1ul << 59,
        /// <summary>
        /// The Nas group takes the top four bits, 60 to 63. NasGeneric at 1ul &lt;&lt; 63 is
        /// 9223372036854775808, which is above long.MaxValue and fits only because the base type is
        /// unsigned.
        /// </summary>
        [Display(Name = "ResultCodes_NasInvalidOperation", ResourceType = typeof(ResultCodesLocalization))]
        NasInvalidOperation = 1ul << 60,
        [Display(Name = "ResultCodes_NasStd", ResourceType = typeof(ResultCodesLocalization))]
        NasStd = 1ul << 61,
        [Display(Name = "ResultCodes_NasAssertionFailed", ResourceType = typeof(ResultCodesLocalization))]
        NasAssertionFailed = 1ul << 62,
        [Display(Name = "ResultCodes_NasGeneric", ResourceType = typeof(ResultCodesLocalization))]
        NasGeneric = 1ul << 63,
        /// <summary>
        /// UnknownError sets all 64 bits, which equals the OR of every other member plus the
        /// unnamed bit 41. It therefore overlaps every code, and (value &amp; UnknownError) != 0 is
        /// true for any failure, so compare against it by equality. Because the value matches a
        /// member exactly, ToString prints "UnknownError" rather than a list of flags.
        /// </summary>
        [Display(Name = "ResultCodes_UnknownError", ResourceType = typeof(ResultCodesLocalization))]
        UnknownError = 0xffffffffffffffff
    }
}
