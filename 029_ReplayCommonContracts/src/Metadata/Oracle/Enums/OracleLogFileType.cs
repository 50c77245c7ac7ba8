namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Type of the log file.
    /// </summary>
    public enum OracleLogFileType
    {
        /// <summary>
        /// Log file is online.
        /// </summary>
        Online = 0,

        /// <summary>
        /// Log file is in standby mode.
        /// </summary>
        Standby = 1
    }
}
