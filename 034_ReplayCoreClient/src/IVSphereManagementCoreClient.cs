using System;
using Microsoft.Http;
using System.Threading.Tasks;

using Replay.Common.Contracts;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.VddkApi;

using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.VSphere;

using Replay.Common.Contracts.Metadata.Storage;

using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Represents the VSphere management client interface for the core
    /// </summary>
    public interface IVSphereManagementCoreClient
    {
        /// <summary>
        /// Reset connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the esx server summary.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>EsxServerSummary.</returns>
        EsxServerSummary GetEsxServerSummary(EsxServerSummaryRequest info);

        /// <summary>
        /// Starts the get esx server summary.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns>Task&lt;EsxServerSummary&gt;.</returns>
        Task<EsxServerSummary> StartGetEsxServerSummary(EsxServerSummaryRequest info);

        /// <summary>
        /// Gets the esx server protection summary.
        /// </summary>
        /// <param name="summaryRequest">The summary request.</param>
        /// <returns>EsxServerProtectionSummary.</returns>
        EsxServerProtectionSummary GetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Starts the get esx server protection summary.
        /// </summary>
        /// <param name="summaryRequest">The summary request.</param>
        /// <returns>Task&lt;EsxServerProtectionSummary&gt;.</returns>
        Task<EsxServerProtectionSummary> StartGetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Gets the esx virtual machines protection summary.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>EsxVirtualMachineProtectionSummaryCollection.</returns>        
        EsxVirtualMachineProtectionSummaryCollection GetEsxVirtualMachinesProtectionSummary(string esxServerAgentId);

        /// <summary>
        /// Starts the get esx virtual machines protection summary.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>Task&lt;EsxVirtualMachineProtectionSummaryCollection&gt;.</returns>
        Task<EsxVirtualMachineProtectionSummaryCollection> StartGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId);

        /// <summary>
        /// Gets the esx virtual machines protection summary with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;EsxVirtualMachineProtectionSummaryCollection&gt;.</returns>
        CachedResponse<EsxVirtualMachineProtectionSummaryCollection> CachedGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId, string knownETag);

        /// <summary>
        /// Starts the get esx virtual machines protection summary with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;EsxVirtualMachineProtectionSummaryCollection&gt;&gt;.</returns>
        Task<CachedResponse<EsxVirtualMachineProtectionSummaryCollection>> StartCachedGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId, string knownETag);


        /// <summary>
        /// Gets the esx server object descendants.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>EsxObjectTreeItemCollection.</returns>
        EsxObjectTreeItemCollection GetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request);

        /// <summary>
        /// Starts the get esx server object descendants.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;EsxObjectTreeItemCollection&gt;.</returns>
        Task<EsxObjectTreeItemCollection> StartGetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request);


        /// <summary>
        /// Gets the virtual machine summaries.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A list of virtual machine summaries</returns>
        EsxVirtualMachineSummaryCollection GetVirtualMachineSummaries(EsxVirtualMachinesSummaryRequest request);

        /// <summary>
        /// Starts the get virtual machine summaries.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;EsxVirtualMachineSummaryCollection&gt;.</returns>
        Task<EsxVirtualMachineSummaryCollection> StartGetVirtualMachineSummaries(EsxVirtualMachinesSummaryRequest request);


        /// <summary>
        /// Adds the esx server agent.
        /// </summary>
        /// <param name="request">The esx server information.</param>
        /// <returns>AddEsxServerAgentResult.</returns>
        AddEsxServerAgentResult AddEsxServerAgent(AddEsxServerRequest request);

        /// <summary>
        /// Starts the add esx server agent.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;AddEsxServerAgentResult&gt;.</returns>
        Task<AddEsxServerAgentResult> StartAddEsxServerAgent(AddEsxServerRequest request);


        /// <summary>
        /// Adds the esx virtual machine agent.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="virtualMachineRequest">The virtual machine request.</param>
        /// <returns>AgentInfoSummary.</returns>
        AgentInfoSummary AddEsxVirtualMachineAgent(string esxServerAgentId, AddAgentRequest virtualMachineRequest);

        /// <summary>
        /// Starts the add esx virtual machine agent.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="virtualMachineRequest">The virtual machine request.</param>
        /// <returns>Task&lt;AgentInfoSummary&gt;.</returns>
        Task<AgentInfoSummary> StartAddEsxVirtualMachineAgent(string esxServerAgentId, AddAgentRequest virtualMachineRequest);

        /// <summary>
        /// Adds the esx virtual machine agents. If the add can't be complete (illegal operation or validation error) it immediately fails.
        /// Once the initial phase complete it returns an ID and the realization clone operation can be queried for find the status
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="addVirtualMachinesRequest">The add virtual machines request.</param>
        Guid AddEsxVirtualMachineAgents(string esxServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

        /// <summary>
        /// Starts the Add Esx Virtual Machine Agents.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="addVirtualMachinesRequest">The add virtual machines request.</param>
        /// <returns>Task.</returns>
        Task<Guid> StartAddEsxVirtualMachineAgents(string esxServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

        /// <summary>
        /// Adds the esx auto protected objects for the specified esx server.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="esxAutoProtectedObjects">The esx auto protected objects.</param>
        void AddEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Starts the add esx auto protected objects operation.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="esxAutoProtectedObjects">The esx auto protected objects.</param>
        /// <returns>Task.</returns>
        Task StartAddEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Adds all esx auto protected objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        void AddAllEsxAutoProtectedObjects(string esxServerAgentId);

        /// <summary>
        /// Starts the add all esx auto protected objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>Task.</returns>
        Task StartAddAllEsxAutoProtectedObjects(string esxServerAgentId);

        /// <summary>
        /// Removes all esx auto protected objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        void RemoveAllEsxAutoProtectedObjects(string esxServerAgentId);

        /// <summary>
        /// Starts the Remove All Esx Auto Protected Objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>Task.</returns>
        Task StartRemoveAllEsxAutoProtectedObjects(string esxServerAgentId);

        /// <summary>
        /// Removes the esx auto protected objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="esxAutoProtectedObjects">The esx auto protected objects.</param>
        void RemoveEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Starts the Remove Esx Auto Protected Objects.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="esxAutoProtectedObjects">The esx auto protected objects.</param>
        /// <returns>Task.</returns>
        Task StartRemoveEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Sets the esx auto protected transfer schedule.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="scheduleConfiguration">The schedule configuration.</param>
        void SetEsxAutoProtectedTransferSchedule(string esxServerAgentId, Core.Contracts.Transfer.TransferSchedule.TransferScheduleConfiguration scheduleConfiguration);

        /// <summary>
        /// Starts the Set Esx Auto Protected Transfer Schedule.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="scheduleConfiguration">The schedule configuration.</param>
        /// <returns>Task.</returns>
        Task StartSetEsxAutoProtectedTransferSchedule(string esxServerAgentId, Core.Contracts.Transfer.TransferSchedule.TransferScheduleConfiguration scheduleConfiguration);


        /// <summary>
        /// Sets the esx auto protected pause configuration.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="pauseConfiguration">The pause configuration.</param>
        void SetEsxAutoProtectedPauseConfiguration(string esxServerAgentId, Core.Contracts.Transfer.ProtectionPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Starts the set esx auto protected pause configuration.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="pauseConfiguration">The pause configuration.</param>
        /// <returns>Task.</returns>
        Task StartSetEsxAutoProtectedPauseConfiguration(string esxServerAgentId, Core.Contracts.Transfer.ProtectionPauseConfiguration pauseConfiguration);


        /// <summary>
        /// Gets the esx server protection settings.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>AgentEsxServerProtectionSettings.</returns>
        AgentEsxServerProtectionSettings GetAgentEsxServerProtectionSettings(string esxServerAgentId);

        /// <summary>
        /// Starts the get esx server protection settings.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <returns>Task&lt;AgentEsxServerProtectionSettings&gt;.</returns>
        Task<AgentEsxServerProtectionSettings> StartGetAgentEsxServerProtectionSettings(string esxServerAgentId);

        /// <summary>
        /// Gets the esx server protection settings with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;AgentEsxServerProtectionSettings&gt;.</returns>
        CachedResponse<AgentEsxServerProtectionSettings> CachedGetAgentEsxServerProtectionSettings(string esxServerAgentId, string knownETag);

        /// <summary>
        /// Starts the get esx server protection settings with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;AgentEsxServerProtectionSettings&gt;&gt;.</returns>
        Task<CachedResponse<AgentEsxServerProtectionSettings>> StartCachedGetAgentEsxServerProtectionSettings(string esxServerAgentId, string knownETag);

        /// <summary>
        /// Finds the esx server object summary.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>EsxObjectBaseSummary.</returns>
        EsxObjectBaseSummary FindEsxServerObjectSummary(FindEsxServerObjectRequest request);

        /// <summary>
        /// Starts the find esx server object summary.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;EsxObjectBaseSummary&gt;.</returns>
        Task<EsxObjectBaseSummary> StartFindEsxServerObjectSummary(FindEsxServerObjectRequest request);

        /// <summary>
        /// Finds the folder for datacenter.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>EsxObjectBaseSummary.</returns>
        EsxObjectBaseSummary FindFolderForDatacenter(FindEsxFolderRequest request);

        /// <summary>
        /// Starts the find folder for datacenter.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;EsxObjectBaseSummary&gt;.</returns>
        Task<EsxObjectBaseSummary> StartFindFolderForDatacenter(FindEsxFolderRequest request);

        /// <summary>
        /// Validates the esx virtual machine request.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateEsxVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Starts the validate esx virtual machine request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task.</returns>
        Task StartValidateEsxVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Force virtual machines snapshots consolidation.
        /// </summary>
        /// <param name="agentIds">The agent ids.</param>
        void ForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds);

        /// <summary>
        /// Starts the force virtual machine snapshots consolidation.
        /// </summary>
        /// <param name="agentIds">The agent ids.</param>
        /// <returns>Task.</returns>
        Task StartForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds);

        /// <summary>
        /// Gets the vSphere configuration.
        /// </summary>
        /// <returns>VSphereConfiguration.</returns>
        VSphereConfiguration GetVSphereConfiguration();

        /// <summary>
        /// Starts the get vSphere configuration.
        /// </summary>
        /// <returns>Task&lt;VSphereConfiguration&gt;.</returns>
        Task<VSphereConfiguration> StartGetVSphereConfiguration();

        /// <summary>
        /// Gets the vSphere configuration with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VSphereConfiguration&gt;.</returns>
        CachedResponse<VSphereConfiguration> CachedGetVSphereConfiguration(string knownETag);

        /// <summary>
        /// Starts the get vSphere configuration with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VSphereConfiguration&gt;&gt;.</returns>
        Task<CachedResponse<VSphereConfiguration>> StartCachedGetVSphereConfiguration(string knownETag);

        /// <summary>
        /// Sets the vSphere configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void SetVSphereConfiguration(VSphereConfiguration configuration);

        /// <summary>
        /// Starts the set vSphere configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>Task.</returns>
        Task StartSetVSphereConfiguration(VSphereConfiguration configuration);

        /// <summary>
        /// Fixes the esx virtual machine allocated blocks
        /// </summary>
        /// <param name="esxAgentIds">The esx agent ids</param>
        void FixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Starts the fix esx virtual machine allocated blocks
        /// </summary>
        /// <param name="esxAgentIds">The esx agent ids</param>
        /// <returns>Task</returns>
        Task StartFixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Enables the change block tracking
        /// </summary>
        /// <param name="esxAgentIds">The Esx agent ids</param>
        void EnableChangeBlockTracking(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Starts the enable change block tracking
        /// </summary>
        /// <param name="esxAgentIds">The Esx agent ids</param>
        /// <returns>A task representing the start of the operation</returns>
        Task StartEnableChangeBlockTracking(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Gets the esx virtual machine agent settings.
        /// </summary>
        /// <param name="esxAgentId">The esx agent identifier.</param>
        /// <returns>EsxVirtualMachineAgentSettings.</returns>
        EsxVirtualMachineAgentSettings GetEsxVirtualMachineAgentSettings(string esxAgentId);

        /// <summary>
        /// Starts the get esx virtual machine agent settings.
        /// </summary>
        /// <param name="esxAgentId">The esx agent identifier.</param>
        /// <returns>Task&lt;EsxVirtualMachineAgentSettings&gt;.</returns>
        Task<EsxVirtualMachineAgentSettings> StartGetEsxVirtualMachineAgentSettings(string esxAgentId);

        /// <summary>
        /// Gets the esx virtual machine agent settings with caching.
        /// </summary>
        /// <param name="esxAgentId">The esx agent identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;EsxVirtualMachineAgentSettings&gt;.</returns>
        CachedResponse<EsxVirtualMachineAgentSettings> CachedGetEsxVirtualMachineAgentSettings(string esxAgentId, string knownETag);

        /// <summary>
        /// Starts the get esx virtual machine agent settings with caching.
        /// </summary>
        /// <param name="esxAgentId">The esx agent identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;EsxVirtualMachineAgentSettings&gt;&gt;.</returns>
        Task<CachedResponse<EsxVirtualMachineAgentSettings>> StartCachedGetEsxVirtualMachineAgentSettings(string esxAgentId, string knownETag);

        /// <summary>
        /// Gets the esx virtual machine agents settings.
        /// </summary>
        /// <param name="esxServerAgentId">Esx server agent id.</param>
        /// <returns>EsxVirtualMachineAgentSettingsCollection.</returns>
        EsxVirtualMachineAgentSettingsCollection GetEsxVirtualMachineAgentsSettings(string esxServerAgentId);

        /// <summary>
        /// Starts the get esx virtual machine agents settings.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <returns>Task&lt;EsxVirtualMachineAgentSettingsCollection&gt;.</returns>
        Task<EsxVirtualMachineAgentSettingsCollection> StartGetEsxVirtualMachineAgentsSettings(string esxServerAgentId);

        /// <summary>
        /// Gets the esx virtual machine agents settings with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;EsxVirtualMachineAgentSettingsCollection&gt;.</returns>
        CachedResponse<EsxVirtualMachineAgentSettingsCollection> CachedGetEsxVirtualMachineAgentsSettings(string esxServerAgentId, string knownETag);

        /// <summary>
        /// Starts the get esx virtual machine agents settings with caching.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent id.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;EsxVirtualMachineAgentSettingsCollection&gt;&gt;.</returns>
        Task<CachedResponse<EsxVirtualMachineAgentSettingsCollection>> StartCachedGetEsxVirtualMachineAgentsSettings(string esxServerAgentId, string knownETag);

        /// <summary>
        /// Sets the esx virtual machine agent settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        void SetEsxVirtualMachineAgentSettings(EsxVirtualMachineAgentSettingsCollection settings);

        /// <summary>
        /// Starts the set esx virtual machine agent settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns>Task.</returns>
        Task StartSetEsxVirtualMachineAgentSettings(EsxVirtualMachineAgentSettingsCollection settings);


        /// <summary>
        /// Gets the volume names for the volumes where the agent has a mount point 
        /// </summary>
        /// <param name="esxAgentId">The esx agent id</param>
        /// <returns>The collection of volumes names where the agent resides</returns>
        VolumeNameCollection GetVolumesWithInvalidUsedCapacity(string esxAgentId);

        /// <summary>
        /// Starts the Get Volume names for the voloumes where the agent resides operation 
        /// </summary>
        /// <param name="esxAgentId">The esx agent id</param>
        /// <returns>Task&lt;VolumeNameCollection&gt;.</returns>
        Task<VolumeNameCollection> StartGetVolumesWithInvalidUsedCapacity(string esxAgentId);

        /// <summary>
        /// Gets the ids of the agents with invalid used capacity.
        /// </summary>
        /// <returns>A collection of agent ids</returns>
        AgentIdsCollection GetAgentIdsWithInvalidUsedCapacity(string esxServerAgentId);

        /// <summary>
        /// Starts the get ids of the agents with invalid used capacity.
        /// </summary>
        /// <returns>Task&lt;AgentIdsCollection&gt;.</returns>
        Task<AgentIdsCollection> StartGetAgentIdsWithInvalidUsedCapacity(string esxServerAgentId);
        
        /// <summary>
        /// Gets the VMWare proxy configuration.
        /// </summary>
        /// <returns>VMWareProxyServiceConfiguration.</returns>
        VMwareProxyServiceConfiguration GetVMWareProxyConfiguration();

        /// <summary>
        /// Starts the get VMWare proxy configuration.
        /// </summary>
        /// <returns>Task&lt;VMWareProxyServiceConfiguration&gt;.</returns>
        Task<VMwareProxyServiceConfiguration> StartGetVMWareProxyConfiguration();

        /// <summary>
        /// Gets the VMWare proxy configuration with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VMWareProxyServiceConfiguration&gt;.</returns>
        CachedResponse<VMwareProxyServiceConfiguration> CachedGetVMWareProxyConfiguration(string knownETag);

        /// <summary>
        /// Starts the get VMWare proxy configuration with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VMWareProxyServiceConfiguration&gt;&gt;.</returns>
        Task<CachedResponse<VMwareProxyServiceConfiguration>> StartCachedGetVMWareProxyConfiguration(string knownETag);

        /// <summary>
        /// Sets the VMWare proxy configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void SetVMWareProxyConfiguration(VMwareProxyServiceConfiguration configuration);

        /// <summary>
        /// Starts the set VMWare proxy configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>Task.</returns>
        Task StartSetVMWareProxyConfiguration(VMwareProxyServiceConfiguration configuration);

        /// <summary>
        /// Sets the esx protection rules.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="protectionRules">The protection rules.</param>
        void SetEsxProtectionRules(string esxServerAgentId, EsxProtectionRules protectionRules);

        /// <summary>
        /// Starts the set esx protection rules.
        /// </summary>
        /// <param name="esxServerAgentId">The esx server agent identifier.</param>
        /// <param name="protectionRules">The protection rules.</param>
        /// <returns>Task.</returns>
        Task StartSetEsxProtectionRules(string esxServerAgentId, EsxProtectionRules protectionRules);


    } //end interface
}
