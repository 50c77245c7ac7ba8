using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes.VhdApi
{
    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ns-virtdisk-storage_dependency_info_type_2
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Manually", "N/A")]
    public struct StorageDependencyInfoType2
    {
        public DependentDiskFlags DependencyTypeFlags;
        public uint ProviderSpecificFlags;
        public VirtualStorageType VirtualStorageType;
        public uint AncestorLevel;
        public string DependencyDeviceName;
        public string HostVolumeName;
        public string DependentVolumeName;
        public string DependentVolumeRelativePath;
    }
}
