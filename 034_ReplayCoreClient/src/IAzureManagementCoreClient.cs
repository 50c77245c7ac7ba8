namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's Azure management, as the core client exposes it.
    /// </summary>
    public interface IAzureManagementCoreClient
    {
    }
}
