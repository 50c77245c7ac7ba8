/*
 * Supplies database clients for class types with parameterless constructors; adjuster and
 * databaseGroup default to null.
 */
using Replay.ServiceHost.Contracts.Configuration;

namespace DatabaseClient.Contracts.DatabaseClient
{
    public interface IDatabaseClientProvider
    {
        IDatabaseClient<T> GetClient<T>(IConfigurationService baseConfigurationService, IConfigurationAdjuster adjuster = null, string databaseGroup = null) where T : class, new();
    }
}
