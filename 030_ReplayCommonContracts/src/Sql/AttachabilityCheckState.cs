namespace Replay.Common.Contracts.Sql
{
    /// <summary>
    /// States of SQL backup MSSQL$APPARECOVERY attachability check.
    /// </summary>
    public enum AttachabilityCheckState
    {
        /// <summary>
        /// Unknown state.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// SQL backup job is running.
        /// </summary>
        Running = 1,

        /// <summary>
        /// SQL backup job is finished.
        /// </summary>
        Finished = 2,
    }
}
