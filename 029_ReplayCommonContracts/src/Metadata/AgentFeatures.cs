/*
 * Bit flags an agent sets to report its optional capabilities, one member per bit from bit 0 to
 * bit 11.
 */
using System;

namespace Replay.Common.Contracts.Metadata
{
    [Flags]
    public enum AgentFeatures
    {
        None = 0,
        /// <summary>
        /// Flags combine with |: SupportsSnapshotVerification | SupportsTransferEncryption is 0x1 |
        /// 0x100 = 0x101, or 257.
        /// </summary>
        SupportsSnapshotVerification = 0x1 << 0,
        SupportsIncompatibleProductsDetection = 0x1 << 1,
        SupportsExchangeStartStop = 0x1 << 2,
        SupportsStreamableDisksMetadata = 0x1 << 3,
        SupportsDirectToTarget = 0x1 << 4,
        SupportsEncryptedPassword = 0x1 << 5,
        SupportsWin32DiskPartitionRequest = 0x1 << 6,
        SupportsSnapshotPrePostScripts = 0x1 << 7,
        SupportsTransferEncryption = 0x1 << 8,
        SupportsTransferCombineRequests = 0x1 << 9,
        SupportsDriverAutoResume = 0x1 << 10,
        SupportsSyntheticIncremental = 0x1 << 11,
    }
}
