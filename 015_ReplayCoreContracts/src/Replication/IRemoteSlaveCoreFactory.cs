/*
 * Builds an IRemoteSlaveCore either new, from a Uri, cache lifetime and wasRequested flag, or from
 * a stored RemoteSlaveCoreConfiguration.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;

    public interface IRemoteSlaveCoreFactory
    {
        IRemoteSlaveCore Create(Uri uri, TimeSpan cacheLifetime, bool wasRequested);

        IRemoteSlaveCore Create(RemoteSlaveCoreConfiguration remoteSlaveCoreConfiguration);
    }
}
