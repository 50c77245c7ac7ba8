namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// The status of a data file.
    /// </summary>
    public enum OracleDataFileStatus
    {
        /// <summary>
        /// Specifies that the file is offline, may have been taken offline by ALTER
        /// DATABASE, or may have been taken offline during online tablespace backup operation.
        /// </summary>
        Offline = 0,

        /// <summary>
        /// Specifies that the file is online, which is normally the case while database is open.
        /// </summary>
        Online = 1,

        /// <summary>
        /// Specifies that the file is SYSTEM tablespace datafile and is online but can be
        /// taken offline only while database is closed
        /// </summary>
        System = 2,

        /// <summary>
        /// Specifies that the file is online, but requires recovery.
        /// </summary>
        Recover = 3,

        /// <summary>
        /// Unconfirmed.
        /// </summary>
        Sysoff = 4
    }
}
