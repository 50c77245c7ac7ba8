namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Status of the log file.
    /// </summary>
    public enum OracleLogFileStatus
    {
        /// <summary>
        /// Log file is invalid, which means file may have been deleted or is not fully created yet.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Log file status is stale, which means the file may not have been fully created yet.
        /// </summary>
        Stale = 1,

        /// <summary>
        /// Log file has been deleted.
        /// </summary>
        Deleted = 2,

        /// <summary>
        /// Log file is in use.
        /// </summary>
        InUse = 3
    }
}
