namespace Replay.Common.Contracts.TevoLib
{
    using System;

    /// <summary>
    /// Flags so more states can be combined later; None means no backup is running.
    /// </summary>
    [Flags]
    public enum CsvBackupState
    {
        /// <summary>
        /// No backup is in progress.
        /// </summary>
        None = 0,
        /// <summary>
        /// A backup is under progress.
        /// </summary>
        InProgress = 0x01
    }
}
