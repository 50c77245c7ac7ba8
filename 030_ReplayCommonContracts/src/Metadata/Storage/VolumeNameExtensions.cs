using System;
using System.IO;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Helpers over VolumeName; none of them except IsNullOrEmpty accepts a null volumeName.
    /// </summary>
    public static class VolumeNameExtensions
    {
        private const string SystemVolumeInformation = "System Volume Information";

        /// <param name="volumeName">The volume name. </param>
        public static string GetVssStorageLocation(this VolumeName volumeName)
        {
            // Prefers the display name, such as a drive letter path, and falls back to the GUID
            // name only when DisplayName is null; an empty DisplayName is still used.
            return Path.Combine(volumeName.DisplayName ?? volumeName.GuidName, SystemVolumeInformation);
        }

        /// <param name="volumeName">The volume name. </param>
        public static DataSourceType GetDataSourceType(this VolumeName volumeName)
        {
            // Prefix match is case-insensitive and ordinal, so culture does not affect it. A null
            // GuidName throws NullReferenceException here.
            if (volumeName.GuidName.StartsWith("\\EsxDisk", StringComparison.OrdinalIgnoreCase) || 
				volumeName.GuidName.StartsWith("\\HyperVDisk", StringComparison.OrdinalIgnoreCase))
            {
                return DataSourceType.Disk;
            }

            return DataSourceType.Volume;
        }

        /// <summary>
        /// Check if volume is null or does not exist
        /// </summary>
        /// <param name="volumeName">The volume name</param>
        public static bool IsNullOrEmpty(this VolumeName volumeName)
        {
            return volumeName == null ||
                    string.IsNullOrEmpty(volumeName.GuidName);
        }

    }
}
