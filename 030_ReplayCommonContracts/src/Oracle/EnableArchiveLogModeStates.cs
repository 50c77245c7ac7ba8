namespace Replay.Common.Contracts.Oracle
{
    using System;

    /// <summary>
    /// Flags set as each step finishes, so a stopped job can tell which steps already ran. They run
    /// in value order: shutdown, mount, archive log, open.
    /// </summary>
    [Flags]
    public enum EnableArchiveLogModeStates
    {
        /// <summary>
        /// No state has been set for this nightly job.
        /// </summary>
        None = 0,

        /// <summary>
        /// The database has been shutdown in preparation for setting the startup mode to mount.
        /// </summary>
        Shutdown = 0x1,

        /// <summary>
        /// The database has been set to startup mode mount.
        /// </summary>
        StartupMount = 0x2,

        /// <summary>
        /// The database has set AppArchiveLog.
        /// </summary>
        AlterDatabaseArchiveLog = 0x4,

        /// <summary>
        /// The database has been opened.
        /// </summary>
        AlterDatabaseOpen = 0x8,
    }
}
