namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// The status of volumeImage migration process.
    /// </summary>
    public enum VolumeImageMigrationStatus
    {
        /// <summary>
        /// Migration of volume was not yet performed.
        /// </summary>
        NotPerformed,

        /// <summary>
        /// Migration of volume is in progress
        /// </summary>
        InProgress,

        /// <summary>
        /// Migration of volume was attempted but failed.
        /// </summary>
        Failed,

        /// <summary>
        /// Migration of volume finished successfully.
        /// </summary>
        Done
    }
}
