/*
 * Size limits for VHD disks used in Azure, held as compile-time constants.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Replay.Common.Contracts.Virtualization.Azure
{
    /// <summary>
    /// The two disk limits are byte counts (2^41 and 2^43). The caching limit is a count of whole
    /// gigabytes, so compare it with a size in GB, not in bytes.
    /// </summary>
    public static class VhdLimitations
    {
        public const UInt64 MaxVhdOSDiskSize = 2199023255552UL; // 2TB

        // See http://msdn.microsoft.com/en-us/library/dn249428.aspx
        public const UInt64 MaxVhdDataDiskSize = 8796093022208UL; // 8TB

        // See http://azure.microsoft.com/blog/2015/03/18/introducing-disk-caching-for-premium-storage-2/
        public const UInt64 MaxDataDiskSizeGBSupportsDiskCaching = 4095UL;
    }
}
