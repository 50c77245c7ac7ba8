namespace Replay.Core.Contracts.HyperV
{
    using System;
    using System.Threading;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.HyperV.Agents;
    using Replay.Core.Contracts.HyperV.RelatedServers;

    /// <summary>
    /// Server-side counterpart of the Hyper-V management contract, with methods for validating and
    /// adding Hyper-V agents, shared virtual disks, SMB servers and related-server queries.
    /// </summary>
    public interface IHyperVAgentsService
    {
        /// <summary>
        /// Validates HyperV agents
        /// </summary>
        /// <param name="hyperVServerDescriptor">Descriptor of HyperV server agent to validate</param>
        /// <param name="cancellationToken">CancellationToken</param>
        bool ValidateHyperVAgents(
            AgentDescriptor hyperVServerDescriptor,
            CancellationToken cancellationToken);

        /// <summary>
        /// Adds HyperV server agent
        /// </summary>
        /// <param name="request">Request to add HyperV server agent</param>
        /// <returns>Added HyperV server agent or null if there is no shared volumes that should be protected for HyperV cluster node</returns>
        IHyperVServerAgent AddHyperVServerAgent(AddAgentRequest request);

        /// <summary>
        /// Validates HyperV Virtual Machine protection request.
        /// </summary>
        /// <param name="request">Request to add HyperV Virtual Machine.</param>
        void ValidateHyperVVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Adds HyperV Virtual Machine agent
        /// </summary>
        /// <param name="hyperVServerAgent">HyperV server agent</param>
        /// <param name="request">Request to add the HyperV virtual machine</param>
        /// <param name="virtualMachineSummary">Virtual machine summary</param>
        /// <returns>Added HyperV virtual machine agent or null if there is no shared volumes that should be protected for HyperV virtual machine</returns>
        IHyperVVirtualMachineAgent AddHyperVVirtualMachineAgent(IHyperVServerAgent hyperVServerAgent, AddAgentRequest request, HyperVVirtualMachineSummary virtualMachineSummary);

        /// <summary>
        /// Starts adding HyperV server agent job
        /// </summary>
        /// <param name="request">Request to add HyperV server agent</param>
        /// <returns>Started job id</returns>
        Guid StartAddHyperVServerAgentJob(AddHyperVServerRequest request);

        /// <summary>
        /// Adds specified HyperV Virtual Machine agents
        /// </summary>
        /// <param name="hyperVServerAgentId">HyperV server agent id</param>
        /// <param name="addVirtualMachinesRequest">Request to add HyperV Virtual Machine agent</param>
        /// <returns>The started add Virtual Machine agents job id</returns>
        Guid AddHyperVVirtualMachineAgents(string hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

        /// <summary>
        /// Adds not auto protected HyperV server as HyperV server nodes to existed HyperV cluster 
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent Id</param>
        /// <returns>The started add HyperV nodes job id</returns>
        Guid AddUnprotectedHyperVClusterNodes(string hyperVClusterAgentId);

        /// <summary>
        /// Protects specified shared virtual disks for HyperV cluster
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent Id</param>
        /// <param name="sharedVirtualDisks">Shared virtual disks</param>
        /// <returns>The started Protect SharedVirtualDiskStorages job id</returns>
        Guid ProtectSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks);

        /// <summary>
        /// Removes shared virtual disks from protection request
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent Id</param>
        /// <param name="sharedVirtualDisks">Shared virtual disks</param>
        /// <param name="keepTrackingChanges">Flag determines is it needed to keep volume <see cref="AgentVolume.KeepTrackingChanges"/></param>
        /// <returns>The started Remove shared virtual disks job id</returns>
        Guid RemoveSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks, bool keepTrackingChanges);

        /// <summary>
        /// Adds server message agents.
        /// </summary>
        /// <param name="relatedAgentId">Identifier of the related agent.</param>
        /// <param name="smbHostNames">The SMB host names.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Add agents response.</returns>
        AddAgentsResponse AddSmbAgents(
            string relatedAgentId, 
            StringCollection smbHostNames,
            CancellationToken cancellationToken);

        /// <summary>
        /// Deletes server message agents.
        /// </summary>
        /// <param name="smbServerAgentIds">The SBM server agent ids.</param>
        /// <returns>Delete agents response.</returns>
        DeleteAgentsResponse DeleteSmbAgents(StringCollection smbServerAgentIds);

        /// <summary>
        /// Gets a collection of servers that host disks connected to the protected virtual machines located on Hyper-V Server
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>A collection of servers that host disks connected to the protected virtual machines located on Hyper-V Server</returns>
        HyperVVirtualMachinesRelatedServers GetHyperVServerRelatedServers(RelatedServersRequest request);

        /// <summary>
        /// Gets a collection of servers that host disks connected to the provided virtual machine
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>A collection of servers that host disks connected to the provided virtual machine</returns>
        HyperVVirtualMachineRelatedServers GetHyperVVirtualMachineRelatedServers(RelatedServersRequest request);
    }
}
