namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's automatic report management, as the core client exposes it.
    /// </summary>
    public interface IAutoReportManagementCoreClient
    {
    }
}
