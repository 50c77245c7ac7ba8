namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Replication source type of physical drive - whole volume or standalone disk.
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// Replication source whole volume.
        /// </summary>
        Volume,

        /// <summary>
        /// Replication source whole disk.
        /// </summary>
        Disk,

        /// <summary>
        /// Replication source snapshot of a cloud volume.
        /// </summary>
        CloudSnapshot,
    }
}
