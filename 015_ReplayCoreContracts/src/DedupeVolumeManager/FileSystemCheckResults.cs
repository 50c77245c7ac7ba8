/*
 * Bit flags that report what a file system check found. None means nothing was flagged, and
 * several findings can be set together in one value.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    /// <summary>
    /// Flags lets the check combine findings. For example, InvalidSignature | VersionMismatch gives
    /// 0x0C.
    /// </summary>
    [Flags]
    public enum FileSystemCheckResults
    {
        None = 0x00000000,
        MissingComponent = 0x00000001,
        ErrorMbr = 0x00000002,
        InvalidSignature = 0x00000004,
        VersionMismatch = 0x00000008,
        DeviceIdMismatch = 0x00000010,
        RepositoryIdMismatch = 0x00000020,
        CapabilitiesMismatch = 0x00000040,
    }
}
