/*
 * Describes one SQL Server data file: its path, whether it is the primary file, its size, the
 * volume that holds it, and a display path. ToDatabaseFileInfo turns it into the shared
 * DatabaseFileInfo shape.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "dataFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class DataFile
    {
        [DataMember(Name = "path", Order = 1)]
        public string Path { get; set; }
        [DataMember(Name = "isPrimary", Order = 2)]
        public bool IsPrimary { get; set; }
        [DataMember(Name = "size", Order = 3)]
        public ulong Size { get; set; }
        [DataMember(Name = "pathVolume", Order = 4)]
        public VolumeName PathVolume { get; set; }
        [DataMember(Name = "displayPath", Order = 5)]
        public string DisplayPath { get; set; }

        /// <summary>
        /// Copies Path, DisplayPath, Size and PathVolume across. IsPrimary has no counterpart in
        /// DatabaseFileInfo, so that flag is dropped.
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
