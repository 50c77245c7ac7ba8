/*
 * Builds an IO3ESession from credentials; library configuration and replication flag are optional.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    public interface IO3ESessionFactory
    {
        IO3ESession Create(O3ECredentials credentials, O3ELibraryConfiguration libraryConfiguration = null, bool isReplicationSession = false);
    }
}
