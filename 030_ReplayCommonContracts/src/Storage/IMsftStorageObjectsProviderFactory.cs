/*
 * Configured through MsftStorageObjectsProviderFactoryConfiguration, it hands out the
 * IMsftStorageObjectsProvider that does disk, partition and volume work.
 */
using Replay.Common.Contracts.Appliance;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Common.Contracts.Storage
{
    public interface IMsftStorageObjectsProviderFactory : IConfigurableService<MsftStorageObjectsProviderFactoryConfiguration>
    {
        IMsftStorageObjectsProvider GetMsftStorageObjectsProvider();
    }
}
