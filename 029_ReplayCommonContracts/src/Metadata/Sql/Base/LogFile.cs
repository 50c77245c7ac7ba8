/*
 * Describes one SQL Server log file: its path, size, the volume that holds it, and a display path.
 * ToDatabaseFileInfo turns it into the shared DatabaseFileInfo shape.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "logFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class LogFile
    {
        [DataMember(Name = "path", Order = 1)]
        public string Path { get; set; }
        [DataMember(Name = "size", Order = 2)]
        public ulong Size { get; set; }
        [DataMember(Name = "pathVolume", Order = 3)]
        public VolumeName PathVolume { get; set; }
        [DataMember(Name = "displayPath", Order = 4)]
        public string DisplayPath { get; set; }

        /// <summary>
        /// All four fields map one to one onto DatabaseFileInfo, the same copy that DataFile makes
        /// apart from its primary flag.
        /// </summary>
        public DatabaseFileInfo ToDatabaseFileInfo()
        {
            return new DatabaseFileInfo
            {
                Path = Path,
                DisplayPath = DisplayPath,
                Size = Size,
                PathVolume = PathVolume
            };
        }
    }
}
