namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's application id management, as the core client exposes it.
    /// </summary>
    public interface IApplicationIdManagementCoreClient
    {
    }
}
