/*
 * Declares the client calls for protecting Hyper-V servers, clusters and their virtual machines.
 * They add server, virtual machine, cluster node, shared disk and SMB agents and validate server
 * and cluster credentials. They also set schedules, pause state, protection rules and transfer
 * limits, read summaries, settings and related servers, and read or write the HyperVConfiguration.
 * Each operation pairs a blocking method with a Task-returning Start method, and several reads add
 * Cached forms keyed by a known ETag. Agents are named by string ids, and several add and remove
 * calls return a Guid.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.HyperV.RelatedServers;
using Replay.Core.Contracts.HyperV.SettingsConfiguration;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IHyperVManagementCoreClient
	{
		void ResetConnection();

		/// <summary>
		/// The server is added from an AddHyperVServerRequest object, whereas the calls below that
		/// act on a server take a hyperVServerAgentId string.
		/// </summary>
		Guid AddHyperVServerAgent(AddHyperVServerRequest request);

		Task<Guid> StartAddHyperVServerAgent(AddHyperVServerRequest request);

		/// <summary>
		/// Takes the general AddAgentRequest type rather than a Hyper-V specific request, and
		/// returns nothing.
		/// </summary>
		void ValidateHyperVVirtualMachineRequest(AddAgentRequest request);

		Task StartValidateHyperVVirtualMachineRequest(AddAgentRequest request);

		Guid AddHyperVVirtualMachineAgents(string hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

		Task<Guid> StartAddHyperVVirtualMachineAgents(string hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest);

		Guid AddUnprotectedHyperVClusterNodes(string hyperVClusterAgentId);

		Task<Guid> StartAddUnprotectedHyperVClusterNodes(string hyperVClusterAgentId);

		/// <summary>
		/// Takes the cluster agent id as a string and the disks as a HyperVSharedVhdxCollection.
		/// RemoveSharedVirtualDisks below takes a single HyperVSharedVhdxUnprotectRequest instead,
		/// and both return a Guid.
		/// </summary>
		Guid ProtectSharedVirtualDisks(string hyperVClusterAgentId,HyperVSharedVhdxCollection sharedVirtualDisks);

		Task<Guid> StartProtectSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks);

		void SetHyperVAutoProtectedTransferSchedule(string hyperVServerAgentId, TransferScheduleConfiguration scheduleConfiguration);

		Task StartSetHyperVAutoProtectedTransferSchedule(string hyperVServerAgentId, TransferScheduleConfiguration scheduleConfiguration);

		void SetHyperVAutoProtectedPauseConfiguration(string hyperVServerAgentId, ProtectionPauseConfiguration pauseConfiguration);

		Task StartSetHyperVAutoProtectedPauseConfiguration(string hyperVServerAgentId, ProtectionPauseConfiguration pauseConfiguration);

		AgentHyperVServerProtectionSettings GetAgentHyperVServerProtectionSettings(string hyperVServerAgentId);

		Task<AgentHyperVServerProtectionSettings> StartGetAgentHyperVServerProtectionSettings(string hyperVServerAgentId);

		/// <summary>
		/// isAutoProtectionEnabled is typed string, so the flag is passed as text.
		/// </summary>
		void SetHyperVAutoProtectionState(string hyperVServerAgentId, string isAutoProtectionEnabled);

		Task StartSetHyperVAutoProtectionState(string hyperVServerAgentId, string isAutoProtectionEnabled);

		/// <summary>
		/// Keyed by an AgentDescriptor object rather than an agent id string, and has no Cached
		/// variant.
		/// </summary>
		HyperVServerSummary GetHyperVServerSummary(AgentDescriptor hyperVServerDescriptor);

		Task<HyperVServerSummary> StartGetHyperVServerSummary(AgentDescriptor hyperVServerDescriptor);

		HyperVVirtualMachineSummaryCollection GetSharedDiskConnectedVMs(string hyperVClusterAgentId, HyperVSharedVhdx sharedDisk);

		Task<HyperVVirtualMachineSummaryCollection> StartGetSharedDiskConnectedVMs(string hyperVClusterAgentId, HyperVSharedVhdx sharedDisk);

		HyperVVirtualMachineAgentSettings GetHyperVVirtualMachineAgentSettings(string hyperVVirtualMachineAgentId);

		Task<HyperVVirtualMachineAgentSettings> StartGetHyperVVirtualMachineAgentSettings(string hyperVVirtualMachineAgentId);

		/// <summary>
		/// knownETag follows the agent id, the same order used by every keyed Cached read in this
		/// interface.
		/// </summary>
		CachedResponse<HyperVVirtualMachineAgentSettings> CachedGetHyperVVirtualMachineAgentSettings(
			string hyperVVirtualMachineAgentId, string knownETag);

		Task<CachedResponse<HyperVVirtualMachineAgentSettings>> StartCachedGetHyperVVirtualMachineAgentSettings(
			string hyperVVirtualMachineAgentId, string knownETag);

		/// <summary>
		/// Reads a settings collection by server agent id. SetHyperVVirtualMachineAgentsSettings
		/// below writes the same collection type without any id argument.
		/// </summary>
		HyperVVirtualMachineAgentSettingsCollection GetHyperVVirtualMachineAgentsSettings(string hyperVServerAgentId);

		Task<HyperVVirtualMachineAgentSettingsCollection> StartGetHyperVVirtualMachineAgentsSettings(string hyperVServerAgentId);

		CachedResponse<HyperVVirtualMachineAgentSettingsCollection> CachedGetHyperVVirtualMachineAgentsSettings(
			string hyperVServerAgentId, string knownETag);

		Task<CachedResponse<HyperVVirtualMachineAgentSettingsCollection>> StartCachedGetHyperVVirtualMachineAgentsSettings(
			string hyperVServerAgentId, string knownETag);

		void SetHyperVVirtualMachineAgentsSettings(HyperVVirtualMachineAgentSettingsCollection settings);

		Task StartSetHyperVVirtualMachineAgentsSettings(HyperVVirtualMachineAgentSettingsCollection settings);

		/// <summary>
		/// Server and cluster validation share the HyperVCredential parameter type and return
		/// nothing.
		/// </summary>
		void ValidateHyperVServer(HyperVCredential hyperVCredential);

		Task StartValidateHyperVServer(HyperVCredential hyperVCredential);

		void ValidateHyperVCluster(HyperVCredential hyperVCredential);

		Task StartValidateHyperVCluster(HyperVCredential hyperVCredential);

		/// <summary>
		/// maxConcurrentHyperVTransfers is a string, so the limit is passed as text.
		/// </summary>
		void SetMaxConcurrentHyperVTransfersSetting(string hyperVServerAgentId, string maxConcurrentHyperVTransfers);

		Task StartSetMaxConcurrentHyperVTransfersSetting(string hyperVServerAgentId, string maxConcurrentHyperVTransfers);

		ClusterNodeCollection GetClusterNodesRequiredForProtect(string hyperVClusterAgentId);

		Task<ClusterNodeCollection> StartGetClusterNodesRequiredForProtect(string hyperVClusterAgentId);

		CachedResponse<ClusterNodeCollection> CachedGetClusterNodesRequiredForProtect(string hyperVClusterAgentId,
			string knownETag);

		Task<CachedResponse<ClusterNodeCollection>> StartCachedGetClusterNodesRequiredForProtect(string hyperVClusterAgentId,
			string knownETag);

		Guid RemoveSharedVirtualDisks(HyperVSharedVhdxUnprotectRequest request);

		Task<Guid> StartRemoveSharedVirtualDisks(HyperVSharedVhdxUnprotectRequest request);

		/// <summary>
		/// The server form takes one RelatedServersRequest and the virtual machines form takes a
		/// RelatedServersRequestCollection, yet both return HyperVVirtualMachinesRelatedServers.
		/// Only the single-machine form returns the singular HyperVVirtualMachineRelatedServers.
		/// </summary>
		HyperVVirtualMachinesRelatedServers GetHyperVServerRelatedServers(RelatedServersRequest request);

		Task<HyperVVirtualMachinesRelatedServers> StartGetHyperVServerRelatedServers(RelatedServersRequest request);

		HyperVVirtualMachinesRelatedServers GetHyperVVirtualMachinesRelatedServers(RelatedServersRequestCollection requests);

		Task<HyperVVirtualMachinesRelatedServers> StartGetHyperVVirtualMachinesRelatedServers(RelatedServersRequestCollection requests);

		HyperVVirtualMachineRelatedServers GetHyperVVirtualMachineRelatedServers(RelatedServersRequest request);

		Task<HyperVVirtualMachineRelatedServers> StartGetHyperVVirtualMachineRelatedServers(RelatedServersRequest request);

		/// <summary>
		/// Both SMB calls take their names or ids in a StringCollection and return a response
		/// object rather than a Guid.
		/// </summary>
		AddAgentsResponse AddSmbAgents(string relatedAgentId, StringCollection smbHostNames);

		Task<AddAgentsResponse> StartAddSmbAgents(string relatedAgentId, StringCollection smbHostNames);

		DeleteAgentsResponse DeleteSmbAgents(StringCollection smbServerAgentIds);

		Task<DeleteAgentsResponse> StartDeleteSmbAgents(StringCollection smbServerAgentIds);

		void SetHyperVProtectionRules(string hyperVServerAgentId, HyperVProtectionRules protectionRules);

		Task StartSetHyperVProtectionRules(string hyperVServerAgentId, HyperVProtectionRules protectionRules);

		/// <summary>
		/// Get and Set use the same HyperVConfiguration type, and only the read is offered in
		/// Cached form.
		/// </summary>
		HyperVConfiguration GetHyperVConfiguration();

		Task<HyperVConfiguration> StartGetHyperVConfiguration();

		CachedResponse<HyperVConfiguration> CachedGetHyperVConfiguration(string knownETag);

		Task<CachedResponse<HyperVConfiguration>> StartCachedGetHyperVConfiguration(string knownETag);

		void SetHyperVConfiguration(HyperVConfiguration configuration);

		Task StartSetHyperVConfiguration(HyperVConfiguration configuration);
	}
}
