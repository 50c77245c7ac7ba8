using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// The label and file system of a volume.
    /// </summary>
    public class VolumeGeneralInfo
    {
        public string Label { get; set; }

        public string FileSystemName { get; set; }

        public FileSystemFlags FileSystemFlags { get; set; }
    }
}
