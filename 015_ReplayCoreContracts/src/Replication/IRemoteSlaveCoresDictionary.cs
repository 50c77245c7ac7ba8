/*
 * Slave-core map adding GetAllReplicatedAgents, which returns a sequence for one agent id, so that
 * id can match more than one replicated agent.
 */
namespace Replay.Core.Contracts.Replication
{
    using System.Collections.Generic;

    public interface IRemoteSlaveCoresDictionary : IRemoteCoresDictionary<IRemoteSlaveCore>
    {
        IEnumerable<IRemoteReplicatedSlaveAgent> GetAllReplicatedAgents(System.Guid agentId);
    }
}
