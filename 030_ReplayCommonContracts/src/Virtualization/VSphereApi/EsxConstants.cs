/*
 * Name templates for disks and volumes. Internal names sit under a prefix constant and take two
 * format arguments, so DiskNameFormat with 1 and 2 gives \EsxDisk\1\2. VolumeDisplayNameFormat
 * with host and 3 gives \\host\Volume 3.
 */
namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    public static class EsxConstants
    {
        public const string DiskPrefix = "\\EsxDisk";
        public const string VolumePrefix = "\\EsxVolume";
        public const string DiskNameFormat = "\\EsxDisk\\{0}\\{1}";
        public const string VolumeNameFormat = "\\EsxVolume\\{0}\\{1}";

        public const string DiskDisplayNameFormat = "\\\\{0}";
        public const string VolumeDisplayNameFormat = "\\\\{0}\\Volume {1}";
    }
}
