/*
 * Builds an IRemoteReplicatedMasterAgent bound to its IRemoteMasterCore from the agent's
 * RemoteCoreAgentInfoStatus.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Status;

    public interface IRemoteReplicatedMasterAgentFactory
    {
        IRemoteReplicatedMasterAgent Create(IRemoteMasterCore masterCore, RemoteCoreAgentInfoStatus agentInfo);
    }
}
