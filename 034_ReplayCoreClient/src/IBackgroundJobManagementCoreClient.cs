namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's background job management, as the core client exposes it.
    /// </summary>
    public interface IBackgroundJobManagementCoreClient
    {
    }
}
