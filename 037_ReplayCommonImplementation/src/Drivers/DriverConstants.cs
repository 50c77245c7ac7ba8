/*
 * Names the driver's directory and the metadata, changelog and data files, and numbers the bsctl
 * API versions.
 */
namespace Replay.Common.Implementation.Drivers
{
    public static class DriverConstants
    {
        /// <summary>
        /// The file names below are joined under this directory, as the trailing comments show.
        /// </summary>
        public const string DriverDirectory = ".blksnap";
        public const string VolumeInfoMetadataFileName = "AAData.md";
        public const string AttachInfoMetadataFileName = "attached-devices";
        public const string ChangeLogFileName = "changelog"; //maps to .blksnap/changelog
        public const string DataFileName = "data"; // maps to  .blksnap/data
        public const string MetadataFileName = "metadata"; // maps to .blksnap/metadata

        public const int BsctlApiVersion4 = 4;
        public const int BsctlApiVersion5 = 5;
        public const int BsctlApiVersion6 = 6;
        public const int BsctlApiVersion7 = 7;
    }
}
