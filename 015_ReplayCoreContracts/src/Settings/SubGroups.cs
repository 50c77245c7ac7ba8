namespace Replay.Core.Contracts.Settings
{
    /// <summary>
    /// Subgroups of the core's settings.
    /// </summary>
    public enum SubGroups
    {
        Backup,
        BackupRepository
    }
}
