namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native OpenFlags from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [Flags]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum OpenFlags : uint
    {
        /// <summary>
        /// Open Disk.
        /// </summary>
        VIXDISKLIB_FLAG_NONE = 0,

        /// <summary>
        /// Instructs the Disk Library to disable the host disk cache and use unbuffered I/O.
        /// </summary>
        VIXDISKLIB_FLAG_OPEN_UNBUFFERED = 1,

        /// <summary>
        /// Opens a disk without opening any of its parent disks.
        /// Caution: While this option can be used to create space efficient backups that are stand-alone and don't
        /// require parents, the resulting disks can no longer be included in a snapshot hierarchy.
        /// </summary>
        VIXDISKLIB_FLAG_OPEN_SINGLE_LINK = 2,

        /// <summary>
        /// Open in read-only mode.
        /// </summary>
        VIXDISKLIB_FLAG_OPEN_READ_ONLY = 4
    }
}
