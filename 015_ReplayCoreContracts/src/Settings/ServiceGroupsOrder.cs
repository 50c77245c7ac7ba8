namespace Replay.Core.Contracts.Settings
{
    /// <summary>
    /// Order of the services in the core's settings.
    /// </summary>
    public enum ServiceGroupsOrder
    {
        Backup,
        BackupRepository
    }
}
