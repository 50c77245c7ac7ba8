using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes.VhdApi
{
    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ns-virtdisk-create_virtual_disk_parameters
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct CreateVirtualDiskParametersVersion2
    {
        public CreateVirtualDiskVersion Version;
        public Guid UniqueId;
        public ulong MaximumSize;
        public uint BlockSizeInBytes;
        public uint SectorSizeInBytes;
        public uint PhysicalSectorSizeInBytes;
        public string ParentPath;          // pointer to a string
        public string SourcePath;          // pointer to a string
        public OpenVirtualDiskFlags OpenFlags;
        public VirtualStorageType ParentVirtualStorageType;
        public VirtualStorageType SourceVirtualStorageType;
        public Guid ResiliencyGuid;
    }

    // https://docs.microsoft.com/en-us/previous-versions/windows/desktop/api/virtdisk/ne-virtdisk-create_virtual_disk_version
    public enum CreateVirtualDiskVersion
    {
        VersionUnspecified = 0x00000000,
        Version1 = 0x00000001,
        Version2 = 0x00000002
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct GetVirtualDiskInfoSize
    {
        public UInt64 VirtualSize;
        public UInt64 PhysicalSize;
        public UInt32 BlockSize;
        public UInt32 SectorSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct GetVirtualDiskInfoVersionSize
    {
        public GetVirtualDiskInfoVersion Version;
        public GetVirtualDiskInfoSize Size;
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct GetVirtualDiskInfoIdentifier
    {
        public GetVirtualDiskInfoVersion Version;

        public UInt32 Prefix;
        public Guid Identifier;
        public UInt64 Suffix;
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct GetVirtualDiskInfoPhysicalDisk
    {
        public UInt32 LogicalSectorSize;
        public UInt32 PhysicalSectorSize;
        public bool IsRemote;
    }

    // https://docs.microsoft.com/en-us/previous-versions/windows/desktop/api/virtdisk/ns-virtdisk-open_virtual_disk_parameters
    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct OpenVirtualDiskParametersVersion1
    {
        public OpenVirtualDiskVersion Version;
        public UInt32 RWDepth;
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct OpenVirtualDiskParametersVersion2
    {
        public OpenVirtualDiskVersion Version;
        public bool GetInfoOnly;
        public bool ReadOnly;
        public Guid ResiliencyGuid;
    }

    // https://docs.microsoft.com/en-us/previous-versions/windows/desktop/api/virtdisk/ne-virtdisk-open_virtual_disk_version
    public enum OpenVirtualDiskVersion
    {
        VersionUnspecified = 0x00000000,
        Version1 = 0x00000001,
        Version2 = 0x00000002
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct ExpandVirtualDiskParameters
    {
        public ExpandVirtualDiskVersion Version;
        public UInt64 NewSize;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-expand_virtual_disk_version
    public enum ExpandVirtualDiskVersion
    {
        VersionUnspecified = 0x00000000,
        Version1 = 0x00000001
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct ResizeVirtualDiskParameters
    {
        public ResizeVirtualDiskVersion Version;
        public UInt64 NewSize;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-resize_virtual_disk_version
    public enum ResizeVirtualDiskVersion
    {
        VersionUnspecified = 0x00000000,
        Version1 = 0x00000001
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct MergeVirtualDiskParametersVersion1
    {
        public MergeVirtualDiskVersion Version;
        public UInt32 MergeDepth;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ns-virtdisk-merge_virtual_disk_parameters
    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct MergeVirtualDiskParametersVersion2
    {
        public MergeVirtualDiskVersion Version;
        public UInt32 MergeSourceDepth;
        public UInt32 MergeTargetDepth;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-merge_virtual_disk_version
    public enum MergeVirtualDiskVersion
    {
        VersionUnspecified = 0x00000000,
        Version1 = 0x00000001,
        Version2 = 0x00000002
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ns-virtdisk-set_virtual_disk_info
    public enum SetVirtualDiskInfoVersion
    {
        Unspecified = 0,
        ParentPath,
        Identifier,
        ParentPathWithDepth,
        PhysicalSectorSize
    }
}
