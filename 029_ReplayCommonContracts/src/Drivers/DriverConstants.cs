/*
 * Filter driver names, volume-relative file and directory names, and bit values for metadata
 * state, kept as compile-time constants.
 */
using System;

namespace Replay.Common.Contracts.Drivers
{
    public static class DriverConstants
    {
        public const String FileSystemFilterDriverName = "aafsflt";
        public const String VolumeFilterDriverName = "aavolflt";

        /// <summary>
        /// Each path begins with a backslash, so Path.Combine treats it as rooted and returns it
        /// alone, dropping the first argument.
        /// </summary>
        public const String SystemVolumeInformationDirectoryName = @"\System Volume Information";
        /// <summary>
        /// Same string as SystemVolumeInformationDirectoryName.
        /// </summary>
        public const string ReplayDirectoryName = @"\System Volume Information";
        public const string MetadataFileName = @"\AAData.md";
        public const string LogFileNamePrefix = @"\AALog_";
        public const string FailoverFileName = @"\AAFailover.md";
        /// <summary>
        /// Values 1, 2 and 4 are separate bits.
        /// </summary>
        public const uint DallaTecMdVolumeEnabled = 1;          // The volume mounted and activated.
                                                            // ReSharper disable once IdentifierTypo
        public const uint DallaTecMdCleanShutdown = 2;          // ReSharper disable once IdentifierTypo
        public const uint DallaTecMdCleanDismount = 4;          // ReSharper disable once IdentifierTypo
    }
}
