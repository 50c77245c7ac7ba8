using Replay.Core.Contracts.Clusters;
using Replay.Core.Contracts.HyperV.Agents;
using Replay.Core.Contracts.VSphere;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the agents provider.
    /// </summary>
    public interface IAgentsProvider
    {
        /// <summary>
        /// Gets all the known Agents.
        /// </summary>
        IAgentsDictionary<IAgent> AllAgents { get; }

        /// <summary>
        /// Gets all known agents including not connected.
        /// </summary>
        IAgentsDictionary<IAgent> AllKnownAgents { get; }

        /// <summary>
        /// Gets the protected Agents - agents which can return it's metadata and protection configuration.
        /// </summary>
        IAgentsDictionary<IProtectedAgent> ProtectedAgents { get; }

        /// <summary>
        /// Gets the collection of replicated Agents.
        /// </summary>
        IAgentsDictionary<IReplicatedAgent> ReplicatedAgents { get; }

        /// <summary>
        /// Gets the cluster Agents.
        /// </summary>
        IAgentsDictionary<IClusterAgent> ClusterAgents { get; }

        /// <summary>
        /// Gets the cluster nodes Agents. Cluster nodes are protected through cluster Agent.
        /// </summary>
        IAgentsDictionary<IClusterNodeAgent> ClusterNodesAgents { get; }

        /// <summary>
        /// Gets the ESXi servers Agents.
        /// </summary>
        IAgentsDictionary<IEsxServerAgent> EsxServerAgents { get; }

        /// <summary>
        /// Gets the ESXi virtual machines Agents.
        /// </summary>
        IAgentsDictionary<IEsxVirtualMachineAgent> EsxVirtualMachineAgents { get; }

        /// <summary>
        /// Gets the recovery points only Agents.
        /// </summary>
        IAgentsDictionary<IRecoveryPointsOnlyAgent> RecoveryPointsOnlyAgents { get; }

        /// <summary>
        /// Gets the recovery points Agents, created on the Backup Repository.
        /// </summary>
        IAgentsDictionary<IRecoveryPointsBackupAgent> RecoveryPointsBackupAgents { get; }

        /// <summary>
        /// Gets the HyperV servers Agents.
        /// </summary>
        IAgentsDictionary<IHyperVServerAgent> HyperVServerAgents { get; }

        /// <summary>
        /// Gets the HyperV virtual machines Agents.
        /// </summary>
        IAgentsDictionary<IHyperVVirtualMachineAgent> HyperVVirtualMachineAgents { get; }

        /// <summary>
        /// Gets the HyperV cluster Agents.
        /// </summary>
        IAgentsDictionary<IHyperVClusterAgent> HyperVClusterAgents { get; }
    }
}
