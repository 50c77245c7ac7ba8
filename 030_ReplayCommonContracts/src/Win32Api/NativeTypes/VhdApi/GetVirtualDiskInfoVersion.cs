namespace Replay.Common.Contracts.Win32Api.NativeTypes.VhdApi
{
    // https://docs.microsoft.com/en-us/windows/win32/api/virtdisk/ne-virtdisk-get_virtual_disk_info_version
    public enum GetVirtualDiskInfoVersion
    {
        Unspecified = 0,
        Size = 1,
        Identifier = 2,
        PhysicalDisk = 9
    }
}
