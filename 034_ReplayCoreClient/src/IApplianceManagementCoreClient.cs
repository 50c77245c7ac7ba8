namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's appliance management, as the core client exposes it.
    /// </summary>
    public interface IApplianceManagementCoreClient
    {
    }
}
