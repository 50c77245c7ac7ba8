using System;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Constants for the Hyper-V virtual machine protection. 
    /// </summary>
    public static class HyperVConstants
    {
        /// <summary>
        /// VolumeShadowCopyService writer guid
        /// </summary>
        public static readonly Guid HyperVWriterGuid = new Guid("66841cd4-6ded-4f4b-8f17-fd23f8ddc3de");

        /// <summary>
        /// Stream name prefix for disk.
        /// </summary>
        public const string DiskPrefix = @"\HyperVDisk";

        /// <summary>
        /// Stream name prefix for volume.
        /// </summary>
        public const string VolumePrefix = @"\HyperVVolume";

        /// <summary>
        /// Drive format for disk.
        /// </summary>
        public const string DiskDriveFormat = @"\\.\PhysicalDrive{0}";

        /// <summary>
        /// Stream name format for disk.
        /// </summary>
        public const string DiskNameFormat = DiskPrefix + @"\{0}";

        /// <summary>
        /// Stream name format for volume.
        /// </summary>
        public const string VolumeNameFormat = VolumePrefix + @"\{0}-{1}";

        /// <summary>
        /// Display name format for disk.
        /// </summary>
        public const string DiskDisplayNameFormat = "Hard disk {0}";

        /// <summary>
        /// Display name format for volume.
        /// </summary>
        public const string VolumeDisplayNameFormat = "Hard disk {0}\\Volume {1}";

        /// <summary>
        /// Display name format for shared volume.
        /// </summary>
        public const string SharedDiskDisplayNameFormat = "{0}\\Volume {1}";
    }
}
