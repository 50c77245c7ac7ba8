/*
 * Sorts FileSystemType values into a Windows family and a Linux family through extension methods.
 * IsLinuxProtectable builds on IsLinux and widens that set with a few extra types.
 */
namespace Replay.Common.Contracts.Storage
{
    public static class FileSystemTypeExtensions
    {
        public static bool IsWindows(this FileSystemType fileSystemType)
        {
            // Membership is an explicit list of values. Any FileSystemType not named here gives
            // false.
            return fileSystemType == FileSystemType.Fat16 ||
                fileSystemType == FileSystemType.Fat32 ||
                fileSystemType == FileSystemType.Exfat ||
                fileSystemType == FileSystemType.Ntfs ||
                fileSystemType == FileSystemType.ReFs ||
                fileSystemType == FileSystemType.Mafs ||
                fileSystemType == FileSystemType.Csvfs;
        }

        public static bool IsLinux(this FileSystemType fileSystemType)
        {
            return fileSystemType == FileSystemType.Ext2
                    || fileSystemType == FileSystemType.Ext3
                    || fileSystemType == FileSystemType.Ext4
                    || fileSystemType == FileSystemType.Xfs
                    || fileSystemType == FileSystemType.Btrfs;
        }

        public static bool IsLinuxProtectable(this FileSystemType fileSystemType)
        {
            // Calling IsLinux means Ext2, Ext3, Ext4, Xfs and Btrfs count as well. Vfat, Swap and
            // Raw are accepted only here, so IsLinux returns false for them.
            return fileSystemType.IsLinux()
                   || fileSystemType == FileSystemType.Vfat
                   || fileSystemType == FileSystemType.Swap
                   || fileSystemType == FileSystemType.Raw;
        }
    }
}
