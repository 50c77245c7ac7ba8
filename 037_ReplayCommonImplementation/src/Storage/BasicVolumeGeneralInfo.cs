using Replay.Common.Contracts.Win32Api;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// The general information and the drive type of a volume, gathered together.
    /// </summary>
    public class BasicVolumeGeneralInfo
    {
        public VolumeGeneralInfo VolumeGeneralInfo { get; set; }

        public DriveType DriveType { get; set; }
    }
}
