namespace Replay.Core.Client
{
    /// <summary>
    /// Service group of the server's Amazon seeding management, as the core client exposes it.
    /// </summary>
    public interface IAmazonSeedingManagementCoreClient
    {
    }
}
