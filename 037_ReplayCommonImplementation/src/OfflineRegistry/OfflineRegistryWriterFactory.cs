/*
 * Creates a new OfflineRegistryWriter for each call, passing along the OS version pair it later
 * gives to ORSaveHive.
 */
using Replay.Common.Contracts.OfflineRegistry;

namespace Replay.Common.Implementation.OfflineRegistry
{
    public class OfflineRegistryWriterFactory : IOfflineRegistryWriterFactory
    {
        public IOfflineRegistryWriter Create(uint majorSystemVersion, uint minorSystemVersion)
        {
            return new OfflineRegistryWriter(majorSystemVersion, minorSystemVersion);
        }
    }
}
