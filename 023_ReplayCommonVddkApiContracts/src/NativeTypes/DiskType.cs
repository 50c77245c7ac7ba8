namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native DiskType from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    /// <remarks>
    /// Correspond to the 'Disk Subtype' in a .vmdk descriptor.
    /// </remarks>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum DiskType
    {
        VIXDISKLIB_DISK_MONOLITHIC_SPARSE = 1,

        VIXDISKLIB_DISK_MONOLITHIC_FLAT = 2,

        VIXDISKLIB_DISK_SPLIT_SPARSE = 3,

        VIXDISKLIB_DISK_SPLIT_FLAT = 4,

        VIXDISKLIB_DISK_VMFS_FLAT = 5,

        VIXDISKLIB_DISK_STREAM_OPTIMIZED = 6,

        VIXDISKLIB_DISK_VMFS_THIN = 7,

        VIXDISKLIB_DISK_VMFS_SPARSE = 8,

        VIXDISKLIB_DISK_UNKNOWN = 256
    }
}
