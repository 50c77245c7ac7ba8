namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's backup repository management, as the core client exposes it.
    /// </summary>
    public interface IBackupRepositoryManagementCoreClient
    {
    }
}
