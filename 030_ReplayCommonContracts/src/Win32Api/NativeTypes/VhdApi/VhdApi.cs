using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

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

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ns-virtdisk-virtual_storage_type
    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct VirtualStorageType
    {
        public VirtualStorageTypeDeviceType DeviceId;
        public Guid VendorId;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-virtual_storage_type_device_type
    public enum VirtualStorageTypeDeviceType
    {
        Unknown = 0,
        Iso = 1,
        Vhd = 2,
        Vhdx = 3
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/vdssdk/ns-vdssdk-virtual_disk_progress
    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct VirtualDiskProgress
    {
        public uint OperationStatus;
        public UInt64 CurrentValue;
        public UInt64 CompletionValue;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-open_virtual_disk_flag
    [Flags]
    public enum OpenVirtualDiskFlags
    {
        None = 0x00000000,
        NoParents = 0x00000001,
        BlankFile = 0x00000002,
        BootDrive = 0x00000004,
        CachedIO = 0x00000008,
        CustomDiffChain = 0x00000010
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-virtual_disk_access_mask
    [Flags]
    public enum VirtualDiskAccessMasks
    {
        None = 0x00000000,
        AttachRO = 0x00010000,
        AttachRW = 0x00020000,
        Detach = 0x00040000,
        GetInfo = 0x00080000,
        Create = 0x00100000,
        MetaOps = 0x00200000,
        Read = 0xd0000,
        All = 0x3f0000,
        Writable = 0x320000
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-detach_virtual_disk_flag
    [Flags]
    public enum DetachVirtualDiskFlags
    {
        None = 0x00000000
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-expand_virtual_disk_flag
    [Flags]
    public enum ExpandVirtualDiskFlags
    {
        None = 0x00000000
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-resize_virtual_disk_flag
    [Flags]
    public enum ResizeVirtualDiskFlags
    {
        None = 0x00000000,
        AllowUnsafeVirtualSize = 0x00000001,
        ResizeToSmallestSafeVirtualSize = 0x00000002
    }

    // https://docs.microsoft.com/en-us/previous-versions/windows/desktop/api/virtdisk/ne-virtdisk-get_storage_dependency_flag 2.No chance to set parameter EnableAllComponents and GetVcdPath
    [Flags]
    public enum GetStorageDependencyFlags
    {
        None = 0x00000000,
        HostVolumes = 0x00000001,
        DiskHandle = 0x00000002
    }

    // Enumeration of the dependency disk type.
    [Flags]
    public enum DependentDiskFlags
    {
        None = 0x00000000,
        MultipleBackingFiles = 0x00000001,
        FullyAllocated = 0x00000002,
        ReadOnly = 0x00000004,
        Remote = 0x00000008,
        SystemVolume = 0x00000010,
        SystemVolumeParent = 0x00000020,
        Removable = 0x00000040,
        NoDriveLetter = 0x00000080,
        Parent = 0x00000100,
        NoHostDisk = 0x00000200,
        PermanentLifetime = 0x00000400
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct StorageDependencyInfoType1
    {
        public DependentDiskFlags DependencyTypeFlags;

        // Identifies a network share or remote storage
        public uint ProviderSpecificFlags;

        public VirtualStorageType VirtualStorageType;
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-get_storage_dependency_info_version
    public enum StorageDependencyInfoVersion
    {
        VersionUnspecified,
        Version1,
        Version2
    }

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
#pragma warning disable IDE1006 // Naming Styles
    public struct StorageDependencyInfoVersion1
    {
        public StorageDependencyInfoVersion Version;
        public UInt32 NumberEntries;
        // https://stackoverflow.com/questions/51274653/marshal-structure-with-variable-length-array
        public StorageDependencyInfoType1[] StorageDependencyInfoType1;
    }
#pragma warning restore IDE1006 // Naming Styles

    [StructLayout(LayoutKind.Sequential)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
#pragma warning disable IDE1006 // Naming Styles
    public struct StorageDependencyInfoVersion2
    {
        public StorageDependencyInfoVersion Version;
        public UInt32 NumberEntries;
        public StorageDependencyInfoType2[] StorageDependencyInfoType2;
    }
#pragma warning restore IDE1006 // Naming Styles

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-merge_virtual_disk_flag
    [Flags]
    public enum MergeVirtualDiskFlags
    {
        None = 0x00000000
    }

    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-mirror_virtual_disk_flag
    // docs says that Mirroring is not a supported capability in Server 2012 R2, therefore no native Types are declared
    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-mirror_virtual_disk_version
    [Flags]
    public enum MirrorVirtualDiskFlags
    {
        None = 0x00000000,
        ExistingFile = 0x00000001
    }

    public enum MirrorVirtualDiskVersion
    {
        VersionUnspecified,
        Version1
    }
}
