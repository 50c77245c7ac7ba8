/*
 * Adds writing to IRemoteCoresProvider on the same object. Cores are added as objects but removed
 * by Guid, and Clear empties the store.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;

    public interface IRemoteCoresStorage : IRemoteCoresProvider, IDisposable
    {
        void AddMasterCore(IRemoteMasterCore core);

        void AddSlaveCore(IRemoteSlaveCore core);

        void RemoveMasterCore(Guid coreId);

        void RemoveSlaveCore(Guid coreId);

        void Clear();
    }
}
