namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Specifies how storage profiles of the restored appliances are going to be restored.
    /// </summary>
    public enum StorageProfileRestoreType
    {
        /// <summary>
        /// This value is used internally e.g. when a generic rollback failure has been submitted.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Keep the profile already present, or take the one stored in the backup.
        /// </summary>
        KeepCurrentProfile = 1,

        RestoreProfileFromBackup = 2
    }
}
