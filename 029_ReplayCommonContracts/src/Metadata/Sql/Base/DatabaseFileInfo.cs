using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    /// <summary>
    /// A plain copy target for DataFile and LogFile. It carries no DataContract attribute, unlike
    /// the wire types it is built from.
    /// </summary>
    public class DatabaseFileInfo
    {
        /// <summary>
        /// The database file path
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// The database file size in bytes.
        /// </summary>
        public ulong Size { get; set; }
        /// <summary>
        /// The volume name where the database file exist.
        /// This is useful when the user want to choose a different drive
        /// to recover his database to.
        /// </summary>
        public VolumeName PathVolume { get; set; }
        /// <summary>
        /// When the data file exist on a file share, the path will contain
        /// the UNC path (e.g. \\sqlserver\sharefolder).
        /// This property is used for displaying purposes in which case it contains
        /// the mapping letter and the local path.
        /// Will be equal to Path in case the data file resides on a local drive.
        /// </summary>
        public string DisplayPath { get; set; }
    }
}
