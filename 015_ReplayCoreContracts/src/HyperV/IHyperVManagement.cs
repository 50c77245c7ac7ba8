namespace Replay.Core.Contracts.HyperV
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata.Cluster;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.HyperV.RelatedServers;
    using Replay.Core.Contracts.Protection;
    using Replay.Core.Contracts.Transfer;
    using Replay.Core.Contracts.Transfer.TransferSchedule;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// Management for HyperV
    /// </summary>
    [ServiceContract(Namespace = Namespaces.ManagementService)]
    [ManagementService("hyperv/")]
    [Description("Exposes the HyperV management API")]
    public interface IHyperVManagement : IManagementService
    {
        /// <summary>
        /// Enumerates Hyper-V host and protect found virtual machines
        /// </summary>
        /// <param name="request">The request with user information and Hyper-V host credentials.</param>
        /// <returns>The operation identifier.</returns>
        [WebInvoke(UriTemplate = "new", Method = "PUT")]
        [Description("Deploy agent(s) and protect the HyperV server with virtual machines.")]
        [FaultContract(typeof(ServerError))]
        Guid AddHyperVServerAgent(AddHyperVServerRequest request);

        /// <summary>
        /// Validates the hyper-v virtual machines.
        /// </summary>
        /// <param name="request">The add agent request.</param>
        [WebInvoke(UriTemplate = "validateHyperVVirtualMachineRequest", Method = "POST")]
        [Description("Validates add HyperV virtual machine request.")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVVirtualMachineRequest(AddAgentRequest request);

        /// <summary>
        /// Enumerates Hyper-V host and protect found virtual machines
        /// </summary>
        /// <param name="hyperVServerAgentId">Agent Id of existing Hyper-V server</param> 
        /// <param name="addVirtualMachinesRequest">The request with user information and Hyper-V host credentials.</param>
        /// <returns>The operation identifier.</returns>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/virtualMachines/new", Method = "POST")]
        [Description("Add Hyper-V virtual machines nodes to existing Hyper-V server agent")]
        [FaultContract(typeof(ServerError))]
        Guid AddHyperVVirtualMachineAgents(string hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

        /// <summary>
        /// Add Hyper-V Server nodes for existing Hyper-V Cluster
        /// </summary>
        /// <param name="hyperVClusterAgentId">Agent id of existing Hyper-V cluster</param>
        /// <returns>The operation identifier.</returns>
        [WebInvoke(UriTemplate = "{hyperVClusterAgentId}/hyperVServerAgents/new", Method = "POST")]
        [Description("Add Hyper-V server nodes to existing Hyper-V cluster agent")]
        [FaultContract(typeof(ServerError))]
        Guid AddUnprotectedHyperVClusterNodes(string hyperVClusterAgentId);

        /// <summary>
        /// Protects shared virtual disks for specified Hyper-V cluster
        /// </summary>
        /// <param name="hyperVClusterAgentId">Agent id of existing Hyper-V cluster</param>
        /// <param name="sharedVirtualDisks">Shared virtual disks</param>
        /// <returns>The operation identifier.</returns>
        [WebInvoke(UriTemplate = "{hyperVClusterAgentId}/sharedVirtualDisks/new", Method = "POST")]
        [Description("Protects shared virtual disks with existing Hyper-V cluster agent")]
        [FaultContract(typeof(ServerError))]
        Guid ProtectSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks);

        /// <summary>
        /// Sets transfer schedule for auto protected objects.
        /// </summary>
        /// <param name="hyperVServerAgentId">Agent id of existing Hyper-V cluster</param>
        /// <param name="scheduleConfiguration">The transfer schedule configuration.</param>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/autoProtectedObjects/setSchedule", Method = "POST")]
        [Description("Sets or updates transfer schedule for auto protected objects")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVAutoProtectedTransferSchedule(string hyperVServerAgentId, TransferScheduleConfiguration scheduleConfiguration);

        /// <summary>
        /// Sets pause configuration for auto protected objects
        /// </summary>
        /// <param name="hyperVServerAgentId">Agent id of existing Hyper-V server</param>
        /// <param name="pauseConfiguration">Pause configuration.</param>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/autoProtectedObjects/setPauseConfiguration", Method = "POST")]
        [Description("Sets or updates pause configuration for auto protected objects")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVAutoProtectedPauseConfiguration(string hyperVServerAgentId, ProtectionPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Gets the agent hyper-v protection settings for agent
        /// </summary>
        /// <param name="hyperVServerAgentId">Agent id of existing Hyper-V server</param>
        /// <returns>Agent hyper-v server protection settings</returns>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/agentHyperVServerProtectionSettings", Method = "POST")]
        [Description("Gets the auto-protection settings for the agent.")]
        [FaultContract(typeof(ServerError))]
        Replay.Core.Contracts.HyperV.SettingsConfiguration.AgentHyperVServerProtectionSettings GetAgentHyperVServerProtectionSettings(string hyperVServerAgentId);

        /// <summary>
        /// Sets auto-protection state for existing HyperV agent
        /// </summary>
        /// <param name="hyperVServerAgentId">Agent id of existing Hyper-V server</param>
        /// <param name="isAutoProtectionEnabled">The flag that defines whether auto-protection should be enabled.</param>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/autoProtectedObjects/{isAutoProtectionEnabled}", Method = "POST")]
        [Description("Sets auto-protection state for an existing Hyper-V agent")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVAutoProtectionState(string hyperVServerAgentId, string isAutoProtectionEnabled);

        /// <summary>
        /// Connects to a specified HyperV server and requests the server's summary metadata
        /// </summary>
        /// <param name="hyperVServerDescriptor">Descriptor of the HyperV server</param>
        /// <returns>HyperVServerSummary<see cref="HyperVServerSummary"/></returns>
        [WebInvoke(UriTemplate = "HyperVServerSummary", Method = "PUT")]
        [Description("Connects to a specified HyperV server and requests the server's summary metadata")]
        [FaultContract(typeof(ServerError))]
        HyperVServerSummary GetHyperVServerSummary(AgentDescriptor hyperVServerDescriptor);

        /// <summary>
        /// Gets VMs that have access to shared disk
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster id</param>
        /// <param name="sharedDisk">Shared disk</param>
        /// <returns>VMs that have access to disk</returns>
        [WebInvoke(UriTemplate = "{hyperVClusterAgentId}/hyperVSharedDiskConnectedVMs", Method = "PUT")]
        [Description("Gets VMs that have access to shared disk")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineSummaryCollection GetSharedDiskConnectedVMs(
            string hyperVClusterAgentId, HyperVSharedVhdx sharedDisk);

        /// <summary>
        /// Gets virtual machines agents resource settings for specified agent.
        /// </summary>
        /// <param name="hyperVVirtualMachineAgentId">Virtual machine agent identifier.</param>
        /// <returns>Virtual machine agent settings.</returns>
        [WebGet(UriTemplate = "{hyperVVirtualMachineAgentId}/hyperVVirtualMachineAgentSettings")]
        [Description("Gets settings for the specified virtual machine agent.")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineAgentSettings GetHyperVVirtualMachineAgentSettings(string hyperVVirtualMachineAgentId);

        /// <summary>
        /// Gets virtual machines agents settings for specified HyperV server.
        /// </summary>
        /// <param name="hyperVServerAgentId">HyperV server agent.</param>
        /// <returns>HyperV virtual machines agents settings.</returns>
        [WebGet(UriTemplate = "{hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings")]
        [Description("Gets virtual machines agents settings for the specified HyperV server or cluster.")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineAgentSettingsCollection GetHyperVVirtualMachineAgentsSettings(string hyperVServerAgentId);

        /// <summary>
        /// Sets the virtual machines agents settings.
        /// </summary>
        /// <param name="settings">Virtual machines agents settings.</param>
        [WebInvoke(UriTemplate = "setHyperVVirtualMachineAgentsSettings", Method = "POST")]
        [Description("Sets specified settings for the virtual machine agent(s)")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVVirtualMachineAgentsSettings(HyperVVirtualMachineAgentSettingsCollection settings);

        /// <summary>
        /// Validates the hyper v server.
        /// </summary>
        /// <param name="hyperVCredential">The hyper v credential.</param>
        [WebInvoke(UriTemplate = "validateHyperVServer", Method = "POST")]
        [Description("Validates Hyper-V server installed, runned and credentials are true")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVServer(HyperVCredential hyperVCredential);

        /// <summary>
        /// Validates the HyperV cluster.
        /// </summary>
        /// <param name="hyperVCredential">
        /// The Hyper-V credential.
        /// </param>
        [WebInvoke(UriTemplate = "validateHyperVCluster", Method = "POST")]
        [Description("Validates Hyper-V cluster")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVCluster(HyperVCredential hyperVCredential);

        /// <summary>
        /// Sets maximum concurrent transfers for Hyper-V server agent
        /// </summary>
        /// <param name="hyperVServerAgentId">The Hyper-V server agent identifier.</param>
        /// <param name="maxConcurrentHyperVTransfers">The max concurrent hyper v transfers.</param>
        [WebInvoke(UriTemplate = "{hypervServerAgentId}/agentHyperVServerProtectionSettings/{maxConcurrentHyperVTransfers}", Method = "POST")]
        [Description("Sets maximum concurrent transfers for Hyper-V server agent")]
        [FaultContract(typeof(ServerError))]
        void SetMaxConcurrentHyperVTransfersSetting(string hyperVServerAgentId, string maxConcurrentHyperVTransfers);

        /// <summary>
        /// Gets required for protection Hyper-V Cluster nodes
        /// </summary>
        /// <param name="hyperVClusterAgentId">The Hyper-V cluster agent identifier.</param>
        /// <returns>The required for protection cluster nodes</returns> 
        [WebGet(UriTemplate = "{hyperVClusterAgentId}/clusterNodesRequiredForProtect")]
        [Description("Gets Hyper-V Cluster Nodes required for protect")]
        [FaultContract(typeof(ServerError))]
        ClusterNodeCollection GetClusterNodesRequiredForProtect(string hyperVClusterAgentId);

        /// <summary>
        /// Unprotects shared virtual disks for specified Hyper-V cluster
        /// </summary>
        /// <param name="request">
        /// The Shared Virtual Disk Unprotect Request.
        /// </param>
        [WebInvoke(UriTemplate = "unprotectSharedVirtualDisks", Method = "POST")]
        [Description("Unprotects shared virtual disks for specified Hyper-V cluster")]
        [FaultContract(typeof(ServerError))]
        Guid RemoveSharedVirtualDisks(HyperVSharedVhdxUnprotectRequest request);

        /// <summary>
        /// Gets a collection of servers that host disks connected to the protected virtual machines located on Hyper-V Server
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>A collection of servers that host disks connected to the protected virtual machines located on Hyper-V Server</returns>
        [WebInvoke(UriTemplate = "getHyperVServerRelatedServers", Method = "POST")]
        [Description("Gets a collection of servers that host disks connected to the protected virtual machines located on Hyper-V Server")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachinesRelatedServers GetHyperVServerRelatedServers(RelatedServersRequest request);

        /// <summary>
        /// Gets a collection of servers that host disks connected to the provided virtual machines
        /// </summary>
        /// <param name="requests">Requests</param>
        /// <returns>A collection of servers that host disks connected to the provided virtual machines</returns>
        [WebInvoke(UriTemplate = "getHyperVVirtualMachinesRelatedServers", Method = "POST")]
        [Description("Gets a collection of servers that host disks connected to the provided virtual machines")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachinesRelatedServers GetHyperVVirtualMachinesRelatedServers(RelatedServersRequestCollection requests);

        /// <summary>
        /// Gets a collection of servers that host disks connected to the provided virtual machine
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>A collection of servers that host disks connected to the provided virtual machine</returns>
        [WebInvoke(UriTemplate = "getHyperVVirtualMachineRelatedServers", Method = "POST")]
        [Description("Gets a collection of servers that host disks connected to the provided virtual machine")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineRelatedServers GetHyperVVirtualMachineRelatedServers(RelatedServersRequest request);

        /// <summary>
        /// Adds server message agents.
        /// </summary>
        /// <param name="relatedAgentId">Identifier of the related agent.</param>
        /// <param name="smbHostNames">The SMB host names.</param>
        /// <returns>Add agents response.</returns>
        [WebInvoke(UriTemplate = "{relatedAgentId}/addSmbAgents", Method = "POST")]
        [Description("Protect SMB servers")]
        [FaultContract(typeof(ServerError))]
        AddAgentsResponse AddSmbAgents(string relatedAgentId, StringCollection smbHostNames);

        /// <summary>
        /// Deletes server message agents.
        /// </summary>
        /// <param name="smbServerAgentIds">The SMB server agent ids.</param>
        /// <returns>Delete agents response.</returns>
        [WebInvoke(UriTemplate = "deleteSmbAgents", Method = "POST")]
        [Description("Remove the SMB servers from protection")]
        [FaultContract(typeof(ServerError))]
        DeleteAgentsResponse DeleteSmbAgents(StringCollection smbServerAgentIds);

        /// <summary>
        /// Sets or updates protection rules to apply to machines protected automatically or by using the protection wizard
        /// </summary>
        /// <param name="hyperVServerAgentId">HyperV server ID</param>
        /// <param name="protectionRules">HyperVProtectionRules <see cref="HyperVProtectionRules"/></param>
        [WebInvoke(UriTemplate = "{hyperVServerAgentId}/hyperVProtectionRules", Method = "PUT")]
        [Description("Sets or updates protection rules to apply to machines protected automatically or by using the protection wizard")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVProtectionRules(string hyperVServerAgentId, HyperVProtectionRules protectionRules);

        /// <summary>
        /// Gets general global Hyper-V settings.
        /// </summary>
        /// <returns>HyperV settings.</returns>
        [WebGet(UriTemplate = "hyperVConfiguration")]
        [Description("Gets general global Hyper-V settings.")]
        [FaultContract(typeof(ServerError))]
        HyperVConfiguration GetHyperVConfiguration();

        /// <summary>
        /// Applies general global Hyper-V settings.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        [WebInvoke(UriTemplate = "hyperVConfiguration", Method = "PUT")]
        [Description("Applies general global Hyper-V settings.")]
        [FaultContract(typeof(ServerError))]
        void SetHyperVConfiguration(HyperVConfiguration configuration);
    }
}
