namespace Replay.Core.Contracts.VSphere
{
    using System.Collections.Generic;
    using System.Threading;

    using Replay.Core.Contracts.Agents;
    using Replay.Common.Contracts.Metadata.Storage;

    /// <summary>
    /// The EsxAgentsService interface.
    /// </summary>
    public interface IEsxAgentsService
    {
        /// <summary>
        /// Checks if the request is valid for the esx virtual machine agent.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateEsxVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Adds the esx server agent.
        /// </summary>
        /// <param name="request">add esx server agent request</param>
        /// <returns>The <see cref="AddEsxServerAgentResult"/>.</returns>
        AddEsxServerAgentResult AddEsxServerAgent(AddEsxServerRequest request);

        /// <summary>
        /// Adds the esx virtual machine agent.
        /// </summary>
        /// <param name="esxServerAgent">The esx server agent.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The added ESX virtual machine agent.</returns>
        IEsxVirtualMachineAgent AddEsxVirtualMachineAgent(
            IEsxServerAgent esxServerAgent,
            AddAgentRequest request,
            CancellationToken cancellationToken);

        /// <summary>
        /// Adds the auto-protected objects.
        /// </summary>
        /// <param name="esxServerAgent">The esx server agent.</param>
        /// <param name="autoProtectedObjects">The auto-protected objects.</param>
        void AddAutoProtectedObjects(
            IEsxServerAgent esxServerAgent,
            ICollection<EsxAutoProtectedObject> autoProtectedObjects);

        /// <summary>
        /// Removes the auto-protected objects.
        /// </summary>
        /// <param name="esxServerAgent">The esx server agent.</param>
        /// <param name="autoProtectedObjects">The auto-protected objects.</param>
        void RemoveAutoProtectedObjects(
            IEsxServerAgent esxServerAgent,
            ICollection<EsxAutoProtectedObject> autoProtectedObjects);

        /// <summary>
        /// Merges the auto-protected objects.
        /// </summary>
        /// <param name="esxServerAgent">The esx server agent.</param>
        /// <param name="autoProtectedObjects">The auto-protected objects.</param>
        void MergeAutoProtectedObjects(
            IEsxServerAgent esxServerAgent,
            ICollection<EsxAutoProtectedObject> autoProtectedObjects);

        /// <summary>
        /// Merges new ESX virtual machine agent info with already protected agent using VMware ID.
        /// </summary>
        /// <param name="esxServerAgent">The esx server agent.</param>
        /// <param name="request">The request.</param>
        void MergeEsxVirtualMachineAgent(IEsxServerAgent esxServerAgent, AddAgentRequest request);
       
        /// <summary>
        /// Fixes the esx virtual machine allocated blocks.
        /// </summary>
        /// <param name="esxAgentIds">With invalid allocated blocks info ESX Virtual Machine agent Ids.</param>
        void FixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Gets the volumes metadata with invalid used capacity.
        /// </summary>
        /// <param name="esxAgentId">The esx agent id.</param>
        /// <returns>The list of volumes with invalid used capacity.</returns>
        VolumeNameCollection GetVolumesWithInvalidUsedCapacity(System.Guid esxAgentId);

        /// <summary>
        /// Gets the agent list with invalid used capacity.
        /// </summary>
        /// <param name="esxServerAgentId">ESX server agent id.</param>
        /// <returns>Agent ids with invalid used capacity.</returns>
        AgentIdsCollection GetAgentIdsWithInvalidUsedCapacity(System.Guid esxServerAgentId);

        /// <summary>
        /// Enables change block tracking for the ESX Virtual Machine agents which don't have it enabled.
        /// </summary>
        /// <param name="esxAgentIds">The esx agent ids.</param>
        void EnableChangeBlockTracking(AgentIdsCollection esxAgentIds);
    }
}
