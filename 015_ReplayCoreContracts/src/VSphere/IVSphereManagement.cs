using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

using WCFClientBase;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Contracts.Services;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Virtualization.VddkApi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents the contract for the VSphere Management service.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [ManagementService("vsphere/")]
    [Description("Exposes the VSphere management API")]
    public interface IVSphereManagement : IManagementService
    {
        /// <summary>
        /// Gets a summary of the protection state and information of the given ESXi server. 
        /// </summary>
        /// <param name="info">ESXi server specified by vCenter with VM name , server name or network address depending on the <paramref name="info"/> locator type </param>
        /// <returns>CBT status, VMware info etc. </returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "summary")]
        [Description("Retrieves the details about a ESXi server for UI functionality.")]
        [FaultContract(typeof(ServerError))]
        EsxServerSummary GetEsxServerSummary(EsxServerSummaryRequest info);

        /// <summary>
        /// Gets a protection summary of the given ESXi server.
        /// </summary>
        /// <param name="summaryRequest">ESXi server specified by vCenter with VM name, server name or network address depending on the <paramref name="summaryRequest"/> locator type </param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "protectionSummary")]
        [Description("Retrieves the protection details about a ESXi server for UI functionality.")]
        [FaultContract(typeof(ServerError))]
        EsxServerProtectionSummary GetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Gets a protection summary of the given VMs.
        /// </summary>
        /// <param name="esxServerAgentId">ESXi server specified by agent id </param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "{esxServerAgentId}/virtualMachinesProtectionSummaries")]
        [Description("Retrieves the protection details about a ESXi virtaul machines for UI functionality.")]
        [FaultContract(typeof(ServerError))]
        EsxVirtualMachineProtectionSummaryCollection GetEsxVirtualMachinesProtectionSummary(string esxServerAgentId);

        /// <summary>
        /// Gets ESXi object descendants of the specified parent object
        /// </summary>
        /// <param name="request">Specifies request</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "descendants")]
        [Description("Retrieves the descendants of specified parent from a ESXi server.")]
        [FaultContract(typeof(ServerError))]
        EsxObjectTreeItemCollection GetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request);

        /// <summary>
        /// Gets the information about the VMs of a ESXi server - display summary for protection wizard (Select VMs window)
        /// </summary>
        /// <param name="request"><see cref="EsxVirtualMachinesSummaryRequest"/> request object</param>
        /// <returns>information about the VMs of a ESXi server or vCenter </returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "virtualMachineSummaries")]
        [Description("Retrieves the details about a Virtual Machines on the specified server for UI functionality.")]
        [FaultContract(typeof(ServerError))]
        EsxVirtualMachineSummaryCollection GetVirtualMachineSummaries(EsxVirtualMachinesSummaryRequest request);

        /// <summary>
        /// Creates an <see cref="EsxServerAgent"/> which represents an ESXi server.
        /// </summary>
        /// <param name="request">encapsulates information about the ESXi server that is to be added. vCenter with ESXi server or standalone ESXi server </param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "new", Method = "PUT")]
        [Description("Protect the ESXi server with virtual machines.")]
        [FaultContract(typeof(ServerError))]
        AddEsxServerAgentResult AddEsxServerAgent(AddEsxServerRequest request);

        /// <summary>
        /// Creates an <see cref="EsxVirtualMachineAgent"/> and <see cref="EsxVirtualHardDiskAgent"/> which represents an an ESXi virtual machine
        /// and one of its disks.
        /// </summary>
        /// <param name="esxServerAgentId">Server id of the protected Esx server</param>
        /// <param name="virtualMachineRequest">Specifies VM to add</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/virtualMachine/new", Method = "POST")]
        [Description("Add ESX virtual machine node to existing ESXi server agent")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummary AddEsxVirtualMachineAgent(string esxServerAgentId, AddAgentRequest virtualMachineRequest);

        /// <summary>
        /// Creates <see cref="EsxVirtualMachineAgent"/>'s and <see cref="EsxVirtualHardDiskAgent"/>'s which represents ESXi virtual machines
        /// and its disks.
        /// 
        /// This method will also add the specified virtual machines as auto-protected objects
        /// </summary>
        /// <param name="esxServerAgentId">Server id of the protected Esx server</param>
        /// <param name="addVirtualMachinesRequest">Specifies VMs to add</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/virtualMachines/new", Method = "POST")]
        [Description("Add ESX virtual machines nodes to existing ESXi server agent")]
        [FaultContract(typeof(ServerError))]
        Guid AddEsxVirtualMachineAgents(string esxServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

        /// <summary>
        /// Creates auto-protected object nodes under the <see cref="EsxServerAgent"/>.
        /// </summary>
        /// <remarks>
        /// An ESXi server contains normal agents (virtual machines) and auto-protected objects. The latter are simply ESXi object descriptors
        /// representing containers (datacenters, folders etc.) with an associated VM filter. As new VMs are added, it will automatically
        /// protect those VMs if they match the VM filter.
        /// 
        /// Note that in order to restore a VM backup, the auto-protection object don't actually represent protectable VMs. This is done because
        /// of an architectural problem with ESXi agent nodes on their own.
        /// 
        /// If a manually-protected agent exists that also matches the specified auto-protected VMs, they will be converted into auto-protected
        /// VMs, and backup tasks will be aborted.
        /// 
        /// </remarks>
        /// <param name="esxServerAgentId">Server id of the protected Esx server</param>
        /// <param name="esxAutoProtectedObjects">Specifies auto-protected objects to add</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/new", Method = "POST")]
        [Description("Add auto-protected nodes to existing ESXi server agent")]
        [FaultContract(typeof(ServerError))]
        void AddEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Adds all nodes of the <see cref="EsxServerAgent"/> to the auto-protection. The descendants are recursively filtered using 
        /// the startegy defined in <see cref="AgentEsxServerProtectionSettings.AddChildrenAutomatically"/> setting.
        /// </summary>
        /// <remarks>
        /// An ESXi server contains normal agents (virtual machines) and auto-protected objects. The latter are simply ESXi object descriptors
        /// representing containers (datacenters, folders etc.) with an associated VM filter. As new VMs are added, it will automatically
        /// protect those VMs if they match the VM filter.
        /// 
        /// Note that in order to restore a VM backup, the auto-protection object don't actually represent protectable VMs. This is done because
        /// of an architectural problem with ESXi agent nodes on their own.
        /// 
        /// If a manually-protected agent exists that also matches the specified auto-protected VMs, they will be converted into auto-protected
        /// VMs, and backup tasks will be aborted.
        /// 
        /// </remarks>
        /// <param name="esxServerAgentId">Id of the protected <see cref="EsxServerAgent"/> with vCenter or standalone ESXi server</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/addAll", Method = "POST")]
        [Description("Add all nodes of existing ESXi server agent to autoprotection")]
        [FaultContract(typeof(ServerError))]
        void AddAllEsxAutoProtectedObjects(string esxServerAgentId);

        /// <summary>
        /// Removes all auto-protected objects nodes and manually protected nodes from the <see cref="EsxServerAgent"/>.
        /// </summary>
        /// <remarks>
        /// An ESXi server contains normal agents (virtual machines) and auto-protected objects. The latter are simply ESXi object descriptors
        /// representing containers (datacenters, folders etc.) with an associated VM filter. As new VMs are added, it will automatically
        /// protect those VMs if they match the VM filter.
        ///
        /// This is similar to remove all objects, but also removes manually added VMs and their metadata since first archives are
        /// stored using a diferent convention (specific to VMWare objects).
        /// </remarks>
        /// <param name="esxServerAgentId"></param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/deleteAll", Method = "DELETE")]
        [Description("Remove all auto-protected nodes from existing ESXi server agent")]
        [FaultContract(typeof(ServerError))]
        void RemoveAllEsxAutoProtectedObjects(string esxServerAgentId);


        /// <summary>
        /// Removes specified auto-protected object nodes from the <see cref="EsxServerAgent"/>.
        /// </summary>
        /// <remarks>
        /// An ESXi server contains normal agents (virtual machines) and auto-protected objects. The latter are simply ESXi object descriptors
        /// representing containers (datacenters, folders etc.) with an associated VM filter. As new VMs are added, it will automatically
        /// protect those VMs if they match the VM filter.
        /// </remarks>
        /// <seealso cref="RemoveAllEsxAutoProtectedObjects"/>
        /// <param name="esxServerAgentId">Server id of the protected Esx server</param>
        /// <param name="esxAutoProtectedObjects">Specifies objects to remove</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/delete", Method = "POST")]
        [Description("Remove auto-protected nodes from existing ESXi server agent")]
        [FaultContract(typeof(ServerError))]
        void RemoveEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects);

        /// <summary>
        /// Sets the transfer schedule for the auto-protected objects of the <see cref="EsxServerAgent"/>. If no auto-protected objects exist,
        /// this method will have no effect.
        /// </summary>
        /// <param name="esxServerAgentId">Server identifier</param>
        /// <param name="scheduleConfiguration">Server schedule config</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/setSchedule", Method = "POST")]
        [Description("Sets or updates transfer schedule for auto protected objects")]
        [FaultContract(typeof(ServerError))]
        void SetEsxAutoProtectedTransferSchedule(string esxServerAgentId, TransferScheduleConfiguration scheduleConfiguration);

        /// <summary>
        /// Sets the pause configuration for the auto-protected objects of the <see cref="EsxServerAgent"/>. If no auto-protected objects exist,
        /// this method will have no effect.
        /// </summary>
        /// <param name="esxServerAgentId">Server identifier</param>
        /// <param name="pauseConfiguration">Server pause config</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/autoProtectedObjects/setPauseConfiguration", Method = "POST")]
        [Description("Sets or updates pause configuration for auto protected objects")]
        [FaultContract(typeof(ServerError))]
        void SetEsxAutoProtectedPauseConfiguration(string esxServerAgentId, ProtectionPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Gets the protection settings for the auto-protected objects of the <see cref="EsxServerAgent"/>.
        /// </summary>
        /// <remarks>
        /// The auto-protected objects specify VM filters with a protection strategy. If the descendants are not automatically protected,
        /// as new VMs are added to a container, they will not be automatically protected. Yet, the auto-protected nodes are still enumerated,
        /// so that the user will see the new VM appear in the tree view.
        /// 
        /// The auto-protection settings do not affect agents that are manually added.
        /// </remarks>
        /// <param name="esxServerAgentId">Server id of the protected Esx server</param>
        [OperationContract]
        [WebGet(UriTemplate = "{esxServerAgentId}/agentEsxServerProtectionSettings")]
        [Description("Gets the auto-protection settings for the agent.")]
        [FaultContract(typeof(ServerError))]
        AgentEsxServerProtectionSettings GetAgentEsxServerProtectionSettings(string esxServerAgentId);

        /// <summary>
        /// Gets a summary of an ESXi object that matches a specified request. If none was found a a fault is throw.
        /// </summary>
        /// <param name="request">Specifies a request to find an ESXi object.</param>
        /// <returns>ESXi object summary</returns>
        /// <exception cref="InvalidOperationException">Specifies a fault that occurred on client side.</exception>
        /// <exception cref="ServerError">Specifies a communication fault.</exception>
        [OperationContract]
        [WebInvoke(UriTemplate = "findSummary", Method = "POST")]
        [Description("Finds ESXi object summary that matches specified request.")]
        [FaultContract(typeof(ServerError))]
        EsxObjectBaseSummary FindEsxServerObjectSummary(FindEsxServerObjectRequest request);

        /// <summary>
        /// Gets a summary of an ESXi folder that matches a specified request. If none was found a a fault is throw.
        /// </summary>
        /// <param name="request">Specifies a request to find an ESXi folder.</param>
        /// <returns>ESXi folder summary</returns>
        /// <exception cref="InvalidOperationException">Specifies a fault that occurred on client side.</exception>
        /// <exception cref="ServerError">Specifies a communication fault.</exception>
        [OperationContract]
        [WebInvoke(UriTemplate = "findFolderSummary", Method = "POST")]
        [Description("Finds ESXi folder summary that matches specified request.")]
        EsxObjectBaseSummary FindFolderForDatacenter(FindEsxFolderRequest request);

        /// <summary>
        /// Validates that an ESXi virtual machine with specified properties can be created using the provided request.
        /// </summary>
        /// <param name="request">Request to validate</param>
        /// <exception cref="ObjectAlreadyExistsException">Thrown if an object of the request type (e.g. a virtual machine or an auto-protected object) already exists.</exception>
        /// <exception cref="ServerNotFoundException">Thrown if the specified ESXi server could not be found.</exception>
        /// <exception cref="BadRequestException">Thrown if the request if not valid (missing properties, invalid properties, protection group error etc.)</exception>
        /// <exception cref="InternalServerError">Thrown in all other error cases.</exception>
        /// <exception cref="ServerError">A service communication exception.</exception>
        [OperationContract]
        [WebInvoke(UriTemplate = "validateEsxVirtualMachineRequest", Method = "POST")]
        [Description("Validates add ESXi virtual machine request.")]
        [FaultContract(typeof(ServerError))]
        void ValidateEsxVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Forces virtual machine snapshots consolidation job for specified ESXi virtual machine agents.
        /// </summary>
        /// <remarks>
        /// <para>
        /// To ensure transfer and backup operation consistency Replay uses <b>backup init</b> and <b>backup complete</b> ESXi operations.
        /// Under normal conditions, virtual machine snapshots created during these operations should be removed with no intervention from the administrator. 
        /// </para>
        /// <para>
        /// <b>ForceVirtualMachinesSnapshotsConsolidation</b> method is provided to force any virtual machine snapshots consolidation job 
        /// in case background ESXi tasks fail to complete in a timely manner. 
        /// </para>
        /// </remarks>
        /// <param name="agentIds">The collection of ESXi virtual machine agent identifiers for snapshots consolidation to force.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "forceConsolidation", Method = "POST")]
        [Description("Forces virtual machine snapshots consolidation job for specified ESXi virtual machine agents")]
        [FaultContract(typeof(ServerError))]
        void ForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds);

        /// <summary>
        /// Returns VSphere configuration.
        /// </summary>
        /// <returns>VSphere configuration.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "vsphereConfiguration")]
        [Description("Gets general global VSphere settings such as timeout and maximum concurrent connections.")]
        [FaultContract(typeof(ServerError))]
        VSphereConfiguration GetVSphereConfiguration();

        /// <summary>
        /// Sets VSphere configuration.
        /// </summary>
        /// <param name="configuration">VSphere configuration.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "vsphereConfiguration", Method = "PUT")]
        [Description("Applies general global VSphere settings such as timeout and maximum concurrent connections.")]
        [FaultContract(typeof(ServerError))]
        void SetVSphereConfiguration(VSphereConfiguration configuration);

        /// <summary>
        /// Fixes an ESXi virtual machine, such that the allocated blocks will be correctly determined.
        /// </summary>
        /// <param name="esxAgentIds">ESXi agent identifiers specifying the virtual machine(s).</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "fixEsxVirtualMachineAllocatedBlocks", Method = "POST")]
        [Description("Fixes an ESXi virtual machine in order to correctly determine the allocated blocks.")]
        [FaultContract(typeof(ServerError))]
        void FixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Enables change block tracking for the specified ESXi virtual machine agents.
        /// </summary>
        /// <param name="esxAgentIds">ESXi virtual machine agent identifiers.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "enableChangeBlockTracking", Method = "POST")]
        [Description("Enables change block tracking for the specified ESXi virtual machine agents.")]
        [FaultContract(typeof(ServerError))]
        void EnableChangeBlockTracking(AgentIdsCollection esxAgentIds);

        /// <summary>
        /// Gets settings for the specified ESXi virtual machine agent.
        /// </summary>
        /// <param name="esxAgentId">ESXi virtual machine agent identifier.</param>
        /// <returns>Settings for the specified virtual machine agent.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "{esxAgentId}/esxVirtualMachineAgentSettings")]
        [Description("Gets settings for the specified virtual machine agent.")]
        [FaultContract(typeof(ServerError))]
        EsxVirtualMachineAgentSettings GetEsxVirtualMachineAgentSettings(string esxAgentId);

        /// <summary>
        /// Gets a collection of settings for all virtual machine agents protected by the specified ESXi server.
        /// </summary>
        /// <param name="esxServerAgentId">ESXi server agent identifier.</param>
        /// <returns>Collection of settings for all virtual machine agents protected by the specified ESXi server.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "{esxServerAgentId}/esxVirtualMachineAgentsSettings")]
        [Description("Gets virtual machines agents settings for the specified ESXi server.")]
        [FaultContract(typeof(ServerError))]
        EsxVirtualMachineAgentSettingsCollection GetEsxVirtualMachineAgentsSettings(string esxServerAgentId);

        /// <summary>
        /// Sets specified settings for the virtual machine agent(s).
        /// </summary>
        /// <param name="settings">Collection of the virtual machine agent settings to apply.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "setEsxVirtualMachineAgentSettings", Method = "POST")]
        [Description("Sets specified settings for the virtual machine agent(s)")]
        [FaultContract(typeof(ServerError))]
        void SetEsxVirtualMachineAgentSettings(EsxVirtualMachineAgentSettingsCollection settings);

        /// <summary>
        /// Retrieves volumes with invalid used capacity of VM (virtual machine has to be connected with ESXi server).
        /// </summary>
        /// <param name="esxAgentId">ESXi virtual machine agent identifier.</param>
        /// <returns>Metadata about volumes with invalid used capacity (in bytes). </returns>
        /// <remarks>
        /// <list type="bullet">
        /// <item>Method does not return specific value why volume has invalid used capacity</item>
        /// <item>Method does not return unallocatedCapacity in <c>VolumeMetadata</c></item>
        /// </list>
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxAgentId}/volumesWithInvalidUsedCapacity", Method = "POST")]
        [Description("Retrieves volumes with invalid used capacity of VM on ESXi server.")]
        [FaultContract(typeof(ServerError))]
        VolumeNameCollection GetVolumesWithInvalidUsedCapacity(string esxAgentId);

        /// <summary>
        /// Retrieves a collection of identifiers of agents with invalid used capacity (virtual machine has to be connected with ESXi server).
        /// </summary>
        /// <param name="esxServerAgentId">ESXi server agent identifier.</param>
        /// <returns>Collection of identifiers of agents with invalid used capacity.</returns>
        /// <remarks>
        /// Method checks used capacity of all volumes of all VMs residing on server specified by 
        /// <paramref name="esxServerAgentId" /> agent identifier.
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/agentIdsWithInvalidUsedCapacity", Method = "POST")]
        [Description("Retrieves agent's IDs with invalid used capacity of VM on ESXi server.")]
        [FaultContract(typeof(ServerError))]
        AgentIdsCollection GetAgentIdsWithInvalidUsedCapacity(string esxServerAgentId);

        /// <summary>
        /// Gets VMWare Proxy configuration.
        /// </summary>
        /// <returns>VMWare Proxy configuration</returns>
        [OperationContract]
        [WebGet(UriTemplate = "vMWareProxyConfiguration")]
        [Description("Gets VMWare Proxy service settings such as timeouts and port.")]
        [FaultContract(typeof(ServerError))]
        VMwareProxyServiceConfiguration GetVMWareProxyConfiguration();

        /// <summary>
        /// Sets VMWare Proxy configuration.
        /// </summary>
        /// <param name="configuration">VMWare Proxy configuration</param>
        /// <remarks>
        /// The new settings will be applied after appliance reboot.
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "vMWareProxyConfiguration", Method = "PUT")]
        [Description("Applies VMWare Proxy service settings such as timeouts and port.")]
        [FaultContract(typeof(ServerError))]
        void SetVMWareProxyConfiguration(VMwareProxyServiceConfiguration configuration);

        /// <summary>
        /// Sets ESXi protection rules.
        /// </summary>
        /// <param name="esxServerAgentId">ESXi server agent identifier</param>
        /// <param name="protectionRules">Esx protection rules</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "{esxServerAgentId}/esxProtectionRules", Method = "PUT")]
        [Description("Sets or updates protection rules to apply to machines protected automatically or by using the protection wizard")]
        [FaultContract(typeof(ServerError))]
        void SetEsxProtectionRules(string esxServerAgentId, EsxProtectionRules protectionRules);
    }

    /// <summary>
    /// Internal counterpart of IVSphereManagement. It carries no ServiceContract or
    /// OperationContract attributes, so members added here get no WCF route or HTTP verb. To expose
    /// an operation over the web API, it must also be declared on IVSphereManagement with its
    /// WebGet or WebInvoke and FaultContract attributes. Through IConfigurableService it is
    /// parameterized with VSphereConfiguration, the same type that the management contract's
    /// GetVSphereConfiguration and SetVSphereConfiguration operations exchange. It also inherits
    /// the ESXi server cache operations, so implementations must satisfy IBackupableService and
    /// IEsxServerCacheService as well as the members below.
    /// </summary>
    public interface IVSphereService : IConfigurableService<VSphereConfiguration>, IBackupableService, Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServerCacheService
    {
        /// <summary>
        /// Gets a reference to a VDDK API.
        /// </summary>
        Replay.Common.VddkApi.Contracts.IVddkApi VddkApi { get; }

        /// <summary>
        /// Gets a summary of the protection state and information of the ESXi (Virtual Center) host pointed by given request.
        /// </summary>
        /// <param name="summaryRequest">Specifies the ESXi server to summarize.</param>
        /// <returns></returns>
        EsxServerSummary GetEsxServerSummary(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Takes the same EsxServerSummaryRequest as GetEsxServerSummary, so the locator rules
        /// there apply here too: vCenter with VM name, server name or network address, chosen by
        /// the locator type. It returns only the protection part of the summary. This backs the
        /// management POST route "protectionSummary", while GetEsxServerSummary backs "summary".
        /// Keep the two request shapes identical if either changes.
        /// </summary>
        EsxServerProtectionSummary GetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Returns an object that represents ESXi host with specified VM name.
        /// </summary>
        /// <param name="summaryRequest">Specifies a request to find ESXi host for VM with specified name.</param>
        /// <returns>ESXi host</returns>
        Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer GetEsxServer(EsxServerSummaryRequest summaryRequest);

        /// <summary>
        /// Returns the ESX server with the specified descriptor
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns></returns>
        Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer GetEsxServer(AgentDescriptor descriptor);

        /// <summary>
        /// Gets ESXi object descendants from specified parent.
        /// </summary>
        /// <param name="request">Request message</param>
        /// <returns>Collection of ESXi objects composing a tree.</returns>
        EsxObjectTreeItemCollection GetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request);

        /// <summary>
        /// Finds an ESXi object summary that matches specified request.
        /// </summary>
        /// <param name="request">Request to find an ESXi object summary.</param>
        /// <returns>An ESXi object summary.</returns>
        EsxObjectBaseSummary FindEsxServerObjectSummary(FindEsxServerObjectRequest request);

        /// <summary>
        /// In-process form of the management "findFolderSummary" operation. The management contract
        /// documents a fault when no folder matches the request, so callers should not expect an
        /// empty result for a missing folder. The return type is EsxObjectBaseSummary rather than
        /// EsxFolderSummary, so callers that need folder-specific members must cast the result.
        /// </summary>
        EsxObjectBaseSummary FindFolderForDatacenter(FindEsxFolderRequest request);

        /// <summary>
        /// Takes the same FindEsxFolderRequest as FindFolderForDatacenter but returns every
        /// matching subfolder as EsxFolderSummary items instead of a single summary. It has no
        /// counterpart on IVSphereManagement, so it is reachable only through this interface and
        /// not over HTTP. The result is typed as IEnumerable, so callers that need a count or
        /// several passes should materialize it first.
        /// </summary>
        IEnumerable<EsxFolderSummary> ListSubfolders(FindEsxFolderRequest request);

        /// <summary>
        /// Retrieves descriptors for all child <see cref="Replay.Core.Contracts.Agents.EsxServerAgent"/> agents
        /// of specified VCenter server.
        /// </summary>
        /// <param name="virtualCenter">Esx server for which to retrieve descriptors for child <see cref="Replay.Core.Contracts.Agents.EsxServerAgent"/> agents
        /// .</param>
        /// <returns>Descriptors for all child agents.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <c>virtualCenter</c> is <c>null</c>.</exception>
        ICollection<EsxServerAgentDescriptor> GetProtectedChildEsxServerAgentDescriptors(Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer virtualCenter);

        /// <summary>
        /// Retrieves an ESXi server agent.
        /// </summary>
        /// <param name="esxServer">ESXi server for which to retrieve the agent.</param>
        /// <returns>ESXi server agent.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <c>esxServer</c> is <c>null</c>.</exception>
        IEsxServerAgent GetEsxServerAgent(Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer esxServer);

        /// <summary>
        /// Retrieves a virtual center server agent.
        /// </summary>
        /// <param name="esxServer">ESXi server for which to retrieve the virtual center agent.</param>
        /// <returns>ESXi server virtual center agent.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <c>esxServer</c> is <c>null</c>.</exception>
        IEsxServerAgent GetVirtualCenterServerAgent(Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer esxServer);

        /// <summary>
        /// Verifies that specified ESXi server is supported version.
        /// </summary>
        /// <param name="esxServer">ESXi server.</param>
        /// <exception cref="ArgumentNullException">Thrown if <c>esxServer</c> is <c>null</c>.</exception>
        /// <exception cref="NotSupportedException">If ESXi server is not of supported version.</exception>
        void VerifyEsxServerVersion(Replay.Common.Contracts.Virtualization.VSphereApi.IEsxServer esxServer);

        /// <summary>
        /// Gets the preferred transport to use for a given agent. This selects either <see cref="Replay.Common.VddkApi.Contracts.VixDiskLibParams.TransportMode.Hotadd"/>
        /// or <see cref="Replay.Common.VddkApi.Contracts.VixDiskLibParams.TransportMode.Nbdssl"/> or
        /// <see cref="Replay.Common.VddkApi.Contracts.VixDiskLibParams.TransportMode.Nbd"/> depending on the backup infrastructure
        /// configuration and associated listening port. It will prefer hotadd unless it is disabled or unable to connect.
        /// In case hotadd isn't available anymore, it will fallback on nbdssl if the appliance is listening. Otherwise, it will
        /// use nbd.
        /// </summary>
        /// <param name="agentId">The ID of the agent to backup.</param>
        /// <returns>A string representation of the preferred transport to use. Can be empty.</returns>
        string GetPreferredTransport(Guid agentId);

        /// <summary>
        /// Sibling of GetPreferredTransport, keyed by the same agent Guid, with a separate entry
        /// point for metadata access. The transport chosen for reading metadata can therefore
        /// differ from the one chosen for the backup transfer itself. Like the sibling, it returns
        /// the transport as a string. Callers should handle an empty value as they do for
        /// GetPreferredTransport, which documents that its result can be empty.
        /// </summary>
        string GetPreferredTransportForMetadata(Guid agentId);

        /// <summary>
        /// Forces virtual machine snapshots consolidation job for specified ESXi virtual machine agents.
        /// </summary>
        /// <remarks>
        /// <para>
        /// To ensure transfer and backup operation consistency Replay uses <b>backup init</b> and <b>backup complete</b> ESXi operations.
        /// Under normal conditions, virtual machine snapshots created during these operations should be removed with no intervention from the administrator. 
        /// </para>
        /// <para>
        /// <b>ForceVirtualMachinesSnapshotsConsolidation</b> method is provided to force any virtual machine snapshots consolidation job 
        /// in case background ESXi tasks fail to complete in a timely manner. 
        /// </para>
        /// </remarks>
        /// <param name="agentIds">The collection of ESXi virtual machine agent identifiers for snapshots consolidation to force.</param>
        void ForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds);

        /// <summary>
        /// Indicates whether the ESXi server referenced by the specified agent is accessible.
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns></returns>
        bool IsEsxServerAccessible(Replay.Core.Contracts.Agents.AgentDescriptor descriptor);

        /// <summary>
        /// Gets VMWare Proxy configuration.
        /// </summary>
        /// <returns>VMWare Proxy configuration</returns>
        VMwareProxyServiceConfiguration GetVMWareProxyConfiguration();

        /// <summary>
        /// Sets VMWare Proxy configuration.
        /// </summary>
        /// <param name="configuration">VMWare Proxy configuration</param>
        /// <remarks>
        /// The new settings will be applied after appliance reboot.
        /// </remarks>
        void SetVMWareProxyConfiguration(VMwareProxyServiceConfiguration configuration);

        /// <summary>
        /// Gets or creates VM's EsxCapabilities
        /// </summary>
        /// <param name="location">Vm location</param>
        /// <param name="agentMetadata">An agent that provides parameters for creating EsxCapabilities</param>
        Replay.Common.Contracts.Virtualization.ESXi.EsxCapabilities GetEsxVirtualMachineCapabilities(Replay.Common.Contracts.Virtualization.VmwareEsxVirtualMachineLocation location, Replay.Common.Contracts.Metadata.AgentMetadata agentMetadata);
    }

    /// <summary>
    /// Specifies a protection status for UI purposes.
    /// </summary>
    public enum ProtectionStatus
    {
        /// <summary>
        /// Protection status is not protected.
        /// </summary>
        NotProtected,

        /// <summary>
        /// Protection status is protected.
        /// </summary>
        Protected,

        /// <summary>
        /// Protection status is protected certain object descendants.
        /// </summary>
        ProtectedDescendants
    }
}
