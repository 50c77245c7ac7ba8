/*
 * Builds an IRemoteReplicatedSlaveAgent bound to its IRemoteSlaveCore from a
 * RemoteCoreAgentInfoStatus.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Status;

    public interface IRemoteReplicatedSlaveAgentFactory
    {
        IRemoteReplicatedSlaveAgent Create(IRemoteSlaveCore slaveCore, RemoteCoreAgentInfoStatus status);
    }
}
