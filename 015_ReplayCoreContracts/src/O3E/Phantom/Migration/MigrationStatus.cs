namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// The status of whole migration.
    /// </summary>
    public enum MigrationStatus
    {
        /// <summary>
        /// Unknown state (invalid enum value)
        /// </summary>
        Unknown,

        /// <summary>
        /// Migration start has not been initialized
        /// </summary>
        NotStarted,

        /// <summary>
        /// Migration is starting.
        /// </summary>
        Initializing,

        /// <summary>
        /// The migration is currently active
        /// </summary>
        Running,

        /// <summary>
        /// The migration was attempted but paused
        /// </summary>
        Paused,

        /// <summary>
        /// The migration was attempted but ultimately failed.
        /// </summary>
        Failed,

        /// <summary>
        /// The migration was canceled.
        /// </summary>
        Canceled,

        /// <summary>
        /// The migration was succeeded.
        /// </summary>
        Succeeded,
    }
}
