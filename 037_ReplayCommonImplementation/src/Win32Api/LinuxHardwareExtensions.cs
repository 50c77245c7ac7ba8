/*
 * Returns a partition's mount path, or an empty string if the partition or mount point is null.
 */
using System;

namespace Replay.Common.Implementation.Win32Api
{
    public static class LinuxHardwareExtensions
    {
        public static string GetMountPath(this LinuxPartition p)
        {
            if (p != null && p.MountPoint != null) return p.MountPoint.MountPath;
            return String.Empty;
        }
    }
}
