/*
 * Exposes read-only dictionaries of remote cores. Master cores come in three views (all, working,
 * pending pairing), slave cores in one, and an event carries RemoteCoreEventArgs when a core is
 * added to replication.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;

    public interface IRemoteCoresProvider : IDisposable
    {
        event EventHandler<RemoteCoreEventArgs> CoreAddedToReplication;

        IRemoteMasterCoresDictionary AllMasterCores { get; }

        IRemoteMasterCoresDictionary WorkingMasterCores { get; }

        IRemoteMasterCoresDictionary PendingPairingMasterCores { get; }

        IRemoteSlaveCoresDictionary AllSlaveCores { get; }
    }
}
