/*
 * Holds shared limits, default ports, naming formats and fixed client identifiers for the storage
 * and NAS services. The name formats are composite format strings. Where a prefix constant sits
 * beside a format, the prefix matches the literal start of that format, so the two must change
 * together, or names built with the format will stop matching prefix checks.
 */
using System;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    public static class StorageServiceConstants
    {
        /// <summary>
        /// The default ports run upward from 6666 to 6670.
        /// </summary>
        public const UInt32 NasServerDefaultPort = 6666;

        public const UInt32 NasResourceLockServiceDefaultPort = 6667;

        public const UInt32 NasBackupResourceLockServiceDefaultPort = 6668;

        public const UInt32 NasInterInstanceCommunicationDefaultPort = 6669;

        public const UInt32 NasCrashPointsDefaultPort = 6670;

        public const UInt32 StorageServiceCrashPointsDefaultPort = 6670;

        /// <summary>
        /// This is 65 × 1024 × 1024 = 68,157,440 bytes. IStorageService and ITransferService both
        /// use it as their message size cap.
        /// </summary>
        public const Int32 MaxReceivedMessageSize = 65 * 1024 * 1024;

        public const Int32 FileNameMaxLength = 512;

        /// <summary>
        /// 480 minutes is eight hours, compared with 30 minutes for VFS file contexts.
        /// </summary>
        public const UInt32 FileContextLifetimeMinutes = 480;

        public const UInt32 VFSFileContextLifetimeMinutes = 30;

        /// <summary>
        /// An index segment is 5 MiB (5,242,880 bytes), while a data segment is 8 MiB (8,388,608
        /// bytes).
        /// </summary>
        public const UInt32 IndexFileSegmentSize = 5 * 1024 * 1024;

        public const UInt32 DataFileSegmentSize = 8 * 1024 * 1024;

        public const UInt32 CryptographicKeySize = 256;

        /// <summary>
        /// Max physical memory usage percent
        /// </summary>
        public const UInt32 MaxPhysicalMemoryToAllocatePercent = 40;

        /// <summary>
        /// The prefix and the format must stay in step: string.Format(SnapshotNameFormat, 7) gives
        /// 'snapshot-7', which starts with SnapshotNamePrefix.
        /// </summary>
        public const String SnapshotNamePrefix = "snapshot-";
        public const String SnapshotNameFormat = "snapshot-{0}";
        public const String ParentIndexFileSegmentsContainerMetadataKey = "parentsifc";
        public const String IndexFileSegmentsContainerNameSuffix = "-indx-sgmnts";
        /// <summary>
        /// This format is '{0}' followed by the suffix above, so the name 'vol' yields
        /// 'vol-indx-sgmnts'.
        /// </summary>
        public const String IndexFileSegmentsContainerNameFormat = "{0}-indx-sgmnts";
        public const String IndexFileSegmentFileNamePrefix = "ifs";
        public const String IndexFileSegmentBitmapFileNamePrefix = "bmpifs";
        public const String IndexFileSegmentFileNameFormat = "ifs{0}";
        public const String IndexFileSegmentBitmapNameFormat = "bmpifs{0}";
        public const String UnpersistedEntriesTransactionPartitionKeyPrefix = "unpstdtxn";
        public const String UnpersistedEntriesTransactionAdditionalPartitionKeyPrefix = "unpstdaddtnltxn";
        /// <summary>
        /// Takes two arguments: 'a' and 'b' give 'unpstdtxn_a_b', which starts with the partition
        /// key prefix.
        /// </summary>
        public const String UnpersistedEntriesTransactionFileNameFormat = "unpstdtxn_{0}_{1}";
        public const String UnpersistedEntriesTransactionAdditionalFileNameFormat = "unpstdaddtnltxn_{0}_{1}";
        public const String IndividualBitmapFileNameFormat = "{0}-bmpi";
        public const String CumulativeBitmapFileNameFormat = "{0}-bmpc";
        public const String CorruptedRecordsBitmapFileNameFormat = "{0}-errbmp";
        public const String SnapshotStatsFileNameFormat = "{0}-stats";
        /// <summary>
        /// Takes two arguments: 'x' and 'y' give 'wmnt-x-y'.
        /// </summary>
        public const String DataFileNameFormat = "wmnt-{0}-{1}";
        public const String DataFileContainerNameFormat = "{0}-wrtbldf";
        public const String DataFileSegmentFileNamePrefix = "dfs";
        public const String DataFileSegmentFileNameFormat = "dfs{0}";
        public const String DataFileSegmentContainerMetadataKey = "datafile";

        /// <summary>
        /// NasRecord keeps original data and compressed blocks as 3-byte values.
        /// These properties are needed to make right cast when get value from memory.
        /// </summary>
        public const Int32 NasRecordOriginalSizeMask = 0xFFFFFF;

        public const Byte NasDebugServiceId = 253;

        /// <summary>
        /// Each of the five service clients below has its own fixed identifier string, and no two
        /// of the values are the same.
        /// </summary>
        public const String VirtualFileSystemServiceClientId = "f0000000-0000-0000-0000-000000000000";

        public const String RollupServiceClientId = "ff000000-0000-0000-0000-000000000000";

        public const String CheckServiceClientId = "fff00000-0000-0000-0000-000000000000";

        public const String ArchiveServiceClientId = "A0000000-0000-0000-0000-000000000000";

        public const String CommandServiceClientId = "c0000000-0000-0000-0000-000000000000";
    }
}
