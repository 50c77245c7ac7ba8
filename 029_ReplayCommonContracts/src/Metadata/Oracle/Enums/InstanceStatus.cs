namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Current status of a database instance.
    /// </summary>
    public enum InstanceStatus
    {
        /// <summary>
        /// Unknown database instance status.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The database is started and waiting for a mount operation.
        /// </summary>
        Started = 1,
        /// <summary>
        /// The database is currently mounted but not yet opened.
        /// </summary>
        Mounted = 2,
        /// <summary>
        /// The database is mounted and open for use.
        /// </summary>
        Open = 3,
        /// <summary>
        /// The database is open in migrate mode, allowing an upgrade, downgrade, or application of a patch release.
        /// </summary>
        OpenMigrate = 4
    }
}
