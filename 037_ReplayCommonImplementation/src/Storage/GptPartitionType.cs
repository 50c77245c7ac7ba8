/*
 * Gathers GPT partition type GUIDs and partition attribute bit masks as shared values. Callers
 * compare these against the type GUID and the 64-bit attribute field of GPT partition entries.
 */
using System;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// The GUIDs are static readonly fields rather than const because a Guid cannot be a
    /// compile-time constant. They are created once, when the class is first used.
    /// </summary>
    public static class GptPartitionType
    {
        /// <summary>
        /// Guid values compare by value, and parsing ignores case, so the mixed-case strings
        /// further down produce the same kind of values as the lower-case ones.
        /// </summary>
        public static readonly Guid PartitionBasicData = new Guid("ebd0a0a2-b9e5-4433-87c0-68b6b72699c7");
        public static readonly Guid PartitionLinuxFileSystemData = new Guid("0fc63daf-8483-4772-8e79-3d69d8477de4");
        public static readonly Guid PartitionLinuxSwap = new Guid("0657fd6d-a4ab-43c4-84e5-0933c84b4f4f");

        public static readonly Guid PartitionEntryUnused = new Guid("00000000-0000-0000-0000-000000000000");
        public static readonly Guid PartitionSystem = new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b");
        public static readonly Guid PartitionBiosBoot = new Guid("21686148-6449-6E6F-744E-656564454649");
        public static readonly Guid PartitionMsftReserved = new Guid("e3c9e316-0b5c-4db8-817d-f92df00215ae");
        public static readonly Guid PartitionRecovery = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");
        public static readonly Guid PartitionLdmMetadata = new Guid("5808c8aa-7e8f-42e0-85d2-e1e90434cfb3");
        public static readonly Guid PartitionLdmData = new Guid("af9b60a0-1431-4f62-bc68-3311714a69ad");
        public static readonly Guid PartitionMsftRecovery = new Guid("de94bba4-06d1-4d40-a16a-bfd50179d6ac");
        public static readonly Guid PartitionStorageSpaces = new Guid("e75caf8f-f680-4cee-afa3-b001e56efc2d");
        public static readonly Guid PartitionLinuxLvm = new Guid("E6D6D379-F507-44C2-A23C-238F2A3DF928");
        public static readonly Guid PartitionLinuxRaid = new Guid("A19D880F-05FC-4D3B-A006-743F0F84911E");
        public static readonly Guid PartitionLinuxLuks = new Guid("CA7D7CCB-63ED-4C53-861C-1742536059CC");
        public static readonly Guid UnknownPartition = new Guid("caddebf1-4400-4de8-b103-12117dcf3ccf");

        // GPT Attributes
        public const ulong GptAttributePlatformRequired = 0x00000001;

        // GPT partitions based on Microsoft basic data.
        public const ulong GptBasicDataAttributeNoDriveLetter = 0x8000000000000000;
        /// <summary>
        /// These basic-data flags occupy the top four bits, 63 down to 60, and can combine. For
        /// example, attributes 0xC000000000000000 has both NoDriveLetter and Hidden set. Test a
        /// flag with (attributes &amp; mask) != 0; the platform-required flag above is bit 0.
        /// </summary>
        public const ulong GptBasicDataAttributeHidden = 0x4000000000000000;
        public const ulong GptBasicDataAttributeShadowCopy = 0x2000000000000000;
        public const ulong GptBasicDataAttributeReadOnly = 0x1000000000000000;
    }
}
