namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Open mode for a database instance.
    /// </summary>
    public enum DatabaseOpenMode
    {
        /// <summary>
        /// Unknown open mode.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Mounted mode.
        /// </summary>
        Mounted = 1,
        /// <summary>
        /// Read write mode.
        /// </summary>
        ReadWrite = 2,
        /// <summary>
        /// Read only mode.
        /// </summary>
        ReadOnly = 3,
        /// <summary>
        /// Migrate mode.
        /// </summary>
        Migrate = 4
    }
}
