/*
 * Read-only map from a core's Guid id to a remote core type, with an extra lookup by name.
 */
namespace Replay.Core.Contracts.Replication
{
    using System.Collections.Generic;

    public interface IRemoteCoresDictionary<T> : IReadOnlyDictionary<System.Guid, T> where T : IRemoteCore
    {
        T FindByName(string name);
    }
}
