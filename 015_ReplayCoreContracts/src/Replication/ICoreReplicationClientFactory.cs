/*
 * Builds an ICoreReplicationClient for a remote core's Uri. One overload takes no credentials and
 * the other takes BaseCredentials.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;
    using Replay.Common.Contracts.Metadata;
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Contracts.RecoveryPoints;

    public interface ICoreReplicationClientFactory
    {
        ICoreReplicationClient Create(Uri uri);

        ICoreReplicationClient Create(Uri uri, BaseCredentials credentials);

    }
}
