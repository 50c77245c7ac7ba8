namespace Replay.Core.Contracts.HyperV.Agents
{
    using System.Collections.Generic;
    using System.Threading;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.Configuring;
    using Replay.Core.Contracts.HyperV.SettingsConfiguration;

    /// <summary>
    /// Describes a hyper-v server agent.
    /// </summary>
    public interface IHyperVServerAgent :
        IHypervisorAgent,
        IProtectedAgent,
        IAgent,
        IHyperVAgent
    {
        /// <summary>
        /// Gets or sets the hyper-v cluster agent.
        /// </summary>
        /// <value>The hyper-v cluster agent.</value>
        IHyperVClusterAgent ClusterAgent { get; set; }

        /// <summary>
        /// Gets the name of the host.
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// Gets the virtual machine agents.
        /// </summary>
        ICollection<IHyperVVirtualMachineAgent> VirtualMachineAgents { get; }

        /// <summary>
        /// Gets the hyper-v protection settings.
        /// </summary>
        IConfigurator<AgentHyperVServerProtectionSettings> HyperVProtectionSettings { get; }

        /// <summary>
        /// Gets the remote servers that have volumes protected that is located on it.
        /// </summary>
        StringCollection RelatedRemoteServers { get; }

        /// <summary>
        /// Gets the virtual machine agent.
        /// </summary>
        /// <param name="machineId">The machine identifier.</param>
        /// <returns>Virtual machine agent.</returns>
        IHyperVVirtualMachineAgent GetVirtualMachineAgent(System.Guid machineId);

        /// <summary>
        /// Synchronizes the virtual machine protection settings.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="virtualMachines">The virtual machines.</param>
        void SyncVirtualMachineProtectionSettings(CancellationToken cancellationToken, HyperVVirtualMachineSummaryCollection virtualMachines);

        /// <summary>
        /// Updates the owners of virtual machines.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        void UpdateOwners(CancellationToken cancellationToken);

        /// <summary>
        /// Updates the virtual machine owner.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine id.</param>
        /// <param name="newOwnerNodeName">New name of the owner node.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void UpdateVirtualMachineOwner(System.Guid virtualMachineId, string newOwnerNodeName, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the agent metadata on the hyper-v cluster node scope.
        /// It is important to know that returned metadata contains WMI system time at the moment of collecting it.
        /// This time can be used during making backup metadata, which is located on the shared restore point storage.
        /// Backup creates longer than synchronizing agent metadata.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Agent metadata.</returns>
        AgentMetadata GetClusterMetadata(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the cluster summary metadata.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Cluster summary metadata.</returns>
        AgentSummaryMetadata GetClusterSummaryMetadata(CancellationToken cancellationToken);
    }
}
