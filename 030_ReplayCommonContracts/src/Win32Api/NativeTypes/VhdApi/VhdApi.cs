using System.CodeDom.Compiler;

namespace Replay.Common.Contracts.Win32Api.NativeTypes.VhdApi
{
    [System.Flags]
    public enum AttachVirtualDiskFlags
    {
        None = 0x00000000,
        ReadOnly = 0x00000001,
        NoDriveLetter = 0x00000002,
        PermanentLifetime = 0x00000004,
        NoLocalhost = 0x00000008
    }

    [GeneratedCode("Manually", "N/A")]
    public struct AttachVirtualDiskParameters
    {
        public AttachVirtualDiskVersion Version;
        public uint Reserved;
    }

    public enum AttachVirtualDiskVersion
    {
        VersionUnspecified = 0,
        Version1 = 1
    }

    [System.Flags]
    public enum CompactVirtualDiskFlags
    {
        None = 0x00000000,
        NoZeroScan = 0x00000001,
        NoBlockMoves = 0x00000002
    }

    [GeneratedCode("Manually", "N/A")]
    public struct CompactVirtualDiskParameters
    {
        public CompactVirtualDiskVersion Version;
        public uint Reserved;
    }

    public enum CompactVirtualDiskVersion
    {
        VersionUnspecified = 0,
        Version1 = 1
    }

    [System.Flags]
    public enum CreateVirtualDiskFlags
    {
        None = 0x00000000,
        FullPhysicalAllocation = 0x00000001,
        PreventWritesToSourceDisk = 0x00000002,
        DoNotCopyMetadataFromParent = 0x00000004
    }

}
