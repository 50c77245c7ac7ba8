using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Linq;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Logging;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.Pairing;
using Replay.Common.Contracts.ServiceHost;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Client
{
    /// <summary>
    /// Client contract for managing agents on the core server. Most operations come in up to four
    /// forms that must be kept in step when one is added or changed: a blocking call, a Start form
    /// returning a Task for the same operation, a Cached form that takes the ETag of previously
    /// returned data and returns a CachedResponse, and a StartCached form that does the same
    /// asynchronously. Read-only calls carry Logging with ProduceLogs set to false. Calls that add,
    /// delete, repair, rename or reconfigure agents use plain Logging. The credential setters also
    /// exclude their parameters from log formatting, so any new member that takes credentials needs
    /// the same FormattingInstruction. Paging and bulk arguments such as agentsPerPage, pageNumber,
    /// startIndex and count are passed as strings, so callers format the numbers themselves.
    /// ResetConnection takes no arguments and returns nothing.
    /// </summary>
    public interface IAgentsManagementCoreClient
    {
        /// <summary>
        /// Resets the connection.
        /// </summary>
		void ResetConnection();
		/// <summary>
		/// Gets the agents.
		/// </summary>
		/// <returns>Collection of agents</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetAgents();

		/// <summary>
		/// Gets the agents async.
		/// </summary>
		/// <returns>data contract with filtered and sorted collection of agents</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetAgents();

		/// <summary>
		/// Cached gets the agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoCollection> CachedGetAgents(string knownETag);

		/// <summary>
		/// Cached gets the agents async.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoCollection>> StartCachedGetAgents(string knownETag);

		/// <summary>
		/// Gets the agent infos.
		/// </summary>
		/// <param name="agentIds">The agent ids.</param>
		/// <returns>agent info collection</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetAgentInfos(AgentIdsCollection agentIds);
		/// <summary>
		/// Gets the agent infos.
		/// </summary>
		/// <param name="agentIds">The agent ids.</param>
		/// <returns>agent info collection</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetAgentInfos(AgentIdsCollection agentIds);

		/// <summary>
		/// Gets the agents count.
		/// </summary>
		/// <returns>the count of all the agents</returns>
		[Logging(ProduceLogs = false)]
        int GetAgentsCount();
		/// <summary>
		/// Starts the get agents count.
		/// </summary>
		/// <returns>the count of all the agents</returns>
		[Logging(ProduceLogs = false)]
        Task<int> StartGetAgentsCount();

		/// <summary>
		/// Cached gets the agents count.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<int> CachedGetAgentsCount(string knownETag);
		/// <summary>
		/// Starts the cached get agents count.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<int>> StartCachedGetAgentsCount(string knownETag);

		/// <summary>
		/// Gets the count of the protected agents
		/// </summary>
		/// <param name="filterCriteria">the filter criteria to apply on the agents</param>
		/// <returns>the count of the protected agents</returns>
		[Logging(ProduceLogs = false)]
        int GetProtectedAgentsCount(AgentInfoFilter filterCriteria);

		/// <summary>
		/// Gets the count of the protected agents
		/// </summary>
		/// <param name="filterCriteria">the filter criteria to apply on the agents</param>
		/// <returns>the count of the protected agents</returns>
		[Logging(ProduceLogs = false)]
        Task<int> StartGetProtectedAgentsCount(AgentInfoFilter filterCriteria);

		/// <summary>
		/// Gets the count of the replicated agents
		/// </summary>
		/// <returns>the count of all the replicated agents</returns>
		[Logging(ProduceLogs = false)]
        int GetReplicatedAgentsCount();
		/// <summary>
		/// Gets the count of the replicated agents
		/// </summary>
		/// <returns>the count of all the replicated agents</returns>
		[Logging(ProduceLogs = false)]
        Task<int> StartGetReplicatedAgentsCount();

		/// <summary>
		/// Cached gets the count of the replicated agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<int> CachedGetReplicatedAgentsCount(string knownETag);
		/// <summary>
		/// Cached gets the count of the replicated agents
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<int>> StartCachedGetReplicatedAgentsCount(string knownETag);

		/// <summary>
		/// Gets the count of the agents, that is on recovery points only mode
		/// </summary>
		/// <returns>the count of all the agents, that is on recovery points only mode</returns>
		[Logging(ProduceLogs = false)]
        int GetRecoveryPointsOnlyAgentsCount();
		/// <summary>
		/// Gets the count of the agents, that is on recovery points only mode
		/// </summary>
		/// <returns>the count of all the agents, that is on recovery points only mode</returns>
		[Logging(ProduceLogs = false)]
        Task<int> StartGetRecoveryPointsOnlyAgentsCount();

		/// <summary>
		/// Cached gets the count of the agents, that is on recovery points only mode.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<int> CachedGetRecoveryPointsOnlyAgentsCount(string knownETag);
		/// <summary>
		/// Cached gets the count of the agents, that is on recovery points only mode
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<int>> StartCachedGetRecoveryPointsOnlyAgentsCount(string knownETag);

		/// <summary>
		/// Gets the protected agents.
		/// </summary>
		/// <returns>agent infos collection</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetProtectedAgents();

		/// <summary>
		/// Gets the protected agents async.
		/// </summary>
		/// <returns>data contract with filtered and sorted collection of agents</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetProtectedAgents();

		/// <summary>
		/// Cached gets the protected agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoCollection> CachedGetProtectedAgents(string knownETag);

		/// <summary>
		/// Cached gets the protected agents async.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoCollection>> StartCachedGetProtectedAgents(string knownETag);

		/// <summary>
		/// Gets the protected agents by page.
		/// </summary>
		/// <param name="agentsPerPage">The agents per page.</param>
		/// <param name="pageNumber">The page number.</param>
		/// <param name="filterCriteria">The filter criteria.</param>
		/// <returns>
		/// agent infos collection with one page
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetProtectedAgentsByPage(string agentsPerPage, string pageNumber, AgentInfoFilter filterCriteria);

        /// <summary>
        /// Gets the protected agents by page async.
        /// </summary>
        /// <param name="agentsPerPage">The agents per page.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="filterCriteria">The filter criteria.</param>
        /// <returns>data contract with filtered and sorted collection of agents</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetProtectedAgentsByPage(string agentsPerPage, string pageNumber, AgentInfoFilter filterCriteria);

		/// <summary>
		/// Gets the protected agents by ids.
		/// </summary>
		/// <param name="agentIds">The agent ids.</param>
		/// <returns>agent info collection</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetProtectedAgentsByIds(AgentIdsCollection agentIds);

        /// <summary>
        /// Gets the protected agents by ids async.
        /// </summary>
        /// <param name="agentIds">The agent ids.</param>
        /// <returns>data contract with filtered and sorted collection of agents</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetProtectedAgentsByIds(AgentIdsCollection agentIds);

		/// <summary>
		/// Gets the protected agents summaries.
		/// </summary>
		/// <returns>total summary for all protected agents</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoSummaryCollection GetProtectedAgentsSummaries();

		/// <summary>
		/// Gets the protected agents summaries async.
		/// </summary>
		/// <returns>Collection of protected agent summaries</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoSummaryCollection> StartGetProtectedAgentsSummaries();

		/// <summary>
		/// Cached gets the protected agents summaries.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoSummaryCollection> CachedGetProtectedAgentsSummaries(string knownETag);

		/// <summary>
		/// Cached gets the protected agents summaries async.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoSummaryCollection>> StartCachedGetProtectedAgentsSummaries(string knownETag);

		/// <summary>
		/// Gets the replicated agents.
		/// </summary>
		/// <returns>Collection of all replicated agents</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetReplicatedAgents();
		/// <summary>
		/// Gets the replicated agents.
		/// </summary>
		/// <returns>Collection of all replicated agents</returns>
        [Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetReplicatedAgents();

		/// <summary>
		/// Cached gets the replicated agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoCollection> CachedGetReplicatedAgents(string knownETag);
		/// <summary>
		/// Cached gets the replicated agents.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoCollection>> StartCachedGetReplicatedAgents(string knownETag);

		/// <summary>
		/// Gets the replicated agents by page.
		/// </summary>
		/// <param name="agentsPerPage">The agents per page.</param>
		/// <param name="pageNumber">The page number.</param>
		/// <returns>
		/// Collection of all replicated agents with one page
		/// </returns>
        [Logging(ProduceLogs = false)]
        AgentInfoCollection GetReplicatedAgentsByPage(string agentsPerPage, string pageNumber);

        /// <summary>
        /// Gets the replicated agents by page.
        /// </summary>
        /// <param name="agentsPerPage">The agents per page.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>
        /// Collection of all replicated agents with one page
        /// </returns>
        [Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetReplicatedAgentsByPage(string agentsPerPage, string pageNumber);

		/// <summary>
		/// Gets the replicated agents summaries.
		/// </summary>
		/// <returns>
		/// summary for all replicated agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfoSummaryCollection GetReplicatedAgentsSummaries();
		
		/// <summary>
		/// Gets the replicated agents summaries.
		/// </summary>
		/// <returns>
		/// summary for all replicated agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoSummaryCollection> StartGetReplicatedAgentsSummaries();

		/// <summary>
		/// Cached gets the replicated agents summaries.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoSummaryCollection> CachedGetReplicatedAgentsSummaries(string knownETag);

		/// <summary>
		///  Cached gets the replicated agents summaries.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoSummaryCollection>> StartCachedGetReplicatedAgentsSummaries(string knownETag);

		/// <summary>
		/// Gets the recovery points only agents.
		/// </summary>
		/// <returns>
		/// Collection of all the agents, that is on recovery points only mode
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection GetRecoveryPointsOnlyAgents();
		/// <summary>
		/// Gets the recovery points only agents.
		/// </summary>
		/// <returns>
		/// Collection of all the agents, that is on recovery points only mode
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetRecoveryPointsOnlyAgents();

		/// <summary>
		/// Cached gets the recovery points only agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoCollection> CachedGetRecoveryPointsOnlyAgents(string knownETag);
		/// <summary>
		/// Cached gets the recovery points only agents.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoCollection>> StartCachedGetRecoveryPointsOnlyAgents(string knownETag);

		/// <summary>
		/// Gets the recovery points only agents by page.
		/// </summary>
		/// <param name="agentsPerPage">The agents per page.</param>
		/// <param name="pageNumber">The page number.</param>
		/// <returns>
		/// Collection of recovery points only agents with one page
		/// </returns>
        [Logging(ProduceLogs = false)]
        AgentInfoCollection GetRecoveryPointsOnlyAgentsByPage(string agentsPerPage, string pageNumber);
		/// <summary>
		/// Gets the recovery points only agents by page.
		/// </summary>
		/// <param name="agentsPerPage">The agents per page.</param>
		/// <param name="pageNumber">The page number.</param>
		/// <returns>
		/// Collection of recovery points only agents with one page
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartGetRecoveryPointsOnlyAgentsByPage(string agentsPerPage, string pageNumber);

		/// <summary>
		/// Gets the recovery points only agents summaries.
		/// </summary>
		/// <returns>
		/// summary for all protected agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfoSummaryCollection GetRecoveryPointsOnlyAgentsSummaries();
		/// <summary>
		/// Gets the recovery points only agents summaries.
		/// </summary>
		/// <returns>
		/// summary for all protected agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoSummaryCollection> StartGetRecoveryPointsOnlyAgentsSummaries();

		/// <summary>
		/// Cached gets the recovery points only agents summaries.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoSummaryCollection> CachedGetRecoveryPointsOnlyAgentsSummaries(string knownETag);
		/// <summary>
		/// Cached gets the recovery points only agents summaries.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoSummaryCollection>> StartCachedGetRecoveryPointsOnlyAgentsSummaries(string knownETag);

		/// <summary>
		/// Gets the agent info summaries.
		/// </summary>
		/// <returns>
		/// summary for all agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfoSummaryCollection GetAgentInfoSummaries();

		/// <summary>
		/// Gets the agent info summaries.
		/// </summary>
		/// <returns>
		/// summary for all agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoSummaryCollection> StartGetAgentInfoSummaries();

		/// <summary>
		/// Cached gets the agent info summaries.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoSummaryCollection> CachedGetAgentInfoSummaries(string knownETag);
		/// <summary>
		/// Cached gets the agent info summaries.
		/// </summary>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoSummaryCollection>> StartCachedGetAgentInfoSummaries(string knownETag);

		/// <summary>
		/// Gets the agent metadata.
		/// </summary>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentMetadata GetAgentMetadata(AgentDescriptor agentDescriptor);
		/// <summary>
		/// Gets the agent metadata.
		/// </summary>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadata> StartGetAgentMetadata(AgentDescriptor agentDescriptor);

		/// <summary>
		/// Gets the agent summary metadata.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentSummaryMetadata GetAgentSummaryMetadata(AgentDescriptor agentDescriptor);
		/// <summary>
		/// Gets the agent summary metadata.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentSummaryMetadata> StartGetAgentSummaryMetadata(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Gets the available volumes.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The agent descriptor.
		/// </param>
		/// <returns>
		///     Collection of available volumes.
		/// </returns>
		[Logging(ProduceLogs = false)]
        VolumesCollection GetAgentVolumesAvailableForProtection(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Gets the available volumes.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The agent descriptor.
		/// </param>
		/// <returns>
		///     Collection of available volumes.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<VolumesCollection> StartGetAgentVolumesAvailableForProtection(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Gets the list of available volume groups on the agent.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The agent descriptor.
		/// </param>
		/// <returns>
		///     Collection of available volume groups.
		/// </returns>
		[Logging(ProduceLogs = false)]
        VolumeGroupsCollection GetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Gets the list of available volume groups on the agent.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The agent descriptor.
		/// </param>
		/// <returns>
		///     Collection of available volume groups.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<VolumeGroupsCollection> StartGetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Verifies if the specified volume group is not in conflict with repository paths.
		/// </summary>
		/// <param name="verificationRequest">
		///     The verification request.
		/// </param>
		/// <exception cref="AgentApplicationProtectionConfigurationChangeException">
		///     Thrown when verification is failed.
		/// </exception>
		[Logging(ProduceLogs = false)]
        void VerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentVolumeGroupsVerificationRequest verificationRequest);

		/// <summary>
		///     Verifies if the specified volume group is not in conflict with repository paths asynchronously.
		/// </summary>
		/// <param name="verificationRequest">
		///     The verification request.
		/// </param>
		[Logging(ProduceLogs = false)]
        Task StartVerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentVolumeGroupsVerificationRequest verificationRequest);

		/// <summary>
		/// Gets the pairing settings.
		/// </summary>
		/// <param name="agentDescriptor">
		/// The agent descriptor.
		/// </param>
		/// <returns>
		/// The agent pairing settings.
		/// </returns>
        [Logging(ProduceLogs = false)]
        AgentPairingSettings GetPairingSettings(AgentDescriptor agentDescriptor);

		/// <summary>
		/// Gets the pairing settings asynchronously.
		/// </summary>
		/// <param name="agentDescriptor">
		/// The agent descriptor.
		/// </param>
		/// <returns>
		/// The agent pairing settings.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentPairingSettings> StartGetPairingSettings(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Adds a new agent on the system.
		/// </summary>
		/// <param name="addAgentRequest">
		///     The add Agent Request.
		/// </param>
		/// <returns>
		///     Agent's info.
		/// </returns>
		[Logging]
        AgentInfoSummary AddAgent(AddAgentRequest addAgentRequest);

		/// <summary>
		///     Adds an agent on the system asynchronously.
		/// </summary>
		/// <param name="addAgentRequest">
		///     The add agent request.
		/// </param>
		/// <returns>
		///     Agent's info.
		/// </returns>
		[Logging]
        Task<AgentInfoSummary> StartAddAgent(AddAgentRequest addAgentRequest);

		/// <summary>
		///     Adds a new agent on the system with volume groups validation.
		/// </summary>
		/// <param name="addAgentRequest">
		///     The add Agent Request.
		/// </param>
		/// <returns>
		///     Agent's info.
		/// </returns>
		/// <exception cref="AgentApplicationExclusionException">
		///     Thrown when some of the excluded volumes are not valid for protection.
		/// </exception>
		/// <exception cref="AgentOperatingSystemExclusionException">
		///     Thrown when some volumes that need to be protected are in conflict with the
		///     excluded folders of the agents operating system.
		/// </exception>
		/// <exception cref="AgentApplicationVolumesNotResolvedException">
		///     Thrown when some of the selected volume groups are not resolved to volumes.
		/// </exception>
        [Logging]
        AgentInfoSummary AddAgentWithVolumeGroupsValidation(AddAgentRequest addAgentRequest);

        /// <summary>
        ///     Adds an agent on the system with volume groups validation asynchronously.
        /// </summary>
        /// <param name="addAgentRequest">
        ///     The add agent request.
        /// </param>
        /// <returns>
        ///     Agent's info.
        /// </returns>
        [Logging]
        Task<AgentInfoSummary> StartAddAgentWithVolumeGroupsValidation(AddAgentRequest addAgentRequest);

		/// <summary>
		/// Adds new agents to the system.
		/// </summary>
		/// <param name="addProtectedAgentsRequest">The add protected agents request.</param>
		/// <returns>The add agents response.</returns>
        [Logging(ProduceLogs = false)]
        AddAgentsResponse AddAgents(AddProtectedAgentsRequest addProtectedAgentsRequest);

		/// <summary>
		/// Adds new agents to the system asynchronously.
		/// </summary>
		/// <param name="addProtectedAgentsRequest">The add protected agents request.</param>
		/// <returns>The add agents response.</returns>
		[Logging(ProduceLogs = false)]
        Task<AddAgentsResponse> StartAddAgents(AddProtectedAgentsRequest addProtectedAgentsRequest);

		/// <summary>
		/// Gets the agent info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>agent info</returns>
		[Logging(ProduceLogs = false)]
        AgentInfo GetAgentInfo(string agentId);

		/// <summary>
		/// Gets the agent info async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>data contract with agent info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfo> StartGetAgentInfo(string agentId);

		/// <summary>
		/// Cached gets the agent info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfo> CachedGetAgentInfo(string agentId, string knownETag);

		/// <summary>
		/// Cached gets the agent info async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfo>> StartCachedGetAgentInfo(string agentId, string knownETag);

		/// <summary>
		/// Gets agent info of agent from a concrete repository.
		/// </summary>
		/// <param name="repositoryId">The repository id.</param>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// agent info
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentInfo GetAgentInfoByRepository(string repositoryId, string agentId);
		/// <summary>
		/// Gets the agent info async.
		/// </summary>
		/// <param name="repositoryId">The repository id.</param>
		/// <param name="agentId">The agent id.</param>
		/// <returns>data contract with agent info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfo> StartGetAgentInfoByRepository(string repositoryId, string agentId);

		/// <summary>
		/// Cached gets agent info of agent from a concrete repository.
		/// </summary>
		/// <param name="repositoryId">The repository id.</param>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfo> CachedGetAgentInfoByRepository(string repositoryId, string agentId, string knownETag);

		/// <summary>
		/// Cached gets the agent info async.
		/// </summary>
		/// <param name="repositoryId">The repository id.</param>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfo>> StartCachedGetAgentInfoByRepository(string repositoryId, string agentId, string knownETag);

		/// <summary>
		/// Finds the agent by fqdn.
		/// </summary>
		/// <param name="nameOrIpAddress">The name or Ip Address.</param>
		/// <returns>the agent that has the requested fqdn</returns>
		[Logging(ProduceLogs = false)]
        AgentInfo FindAgentByNameOrIpAddress(string nameOrIpAddress);

		/// <summary>
		/// Gets the agent by fqdn async.
		/// </summary>
		/// <param name="nameOrIpAddress">The name or IP Address.</param>
		/// <returns>data contract with agent info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfo> StartFindAgentByNameOrIpAddress(string nameOrIpAddress);

		/// <summary>
		/// Cached gets the agent by fqdn.
		/// </summary>
		/// <param name="nameOrIpAddress">The name or IP Address.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfo> CachedFindAgentByNameOrIpAddress(string nameOrIpAddress, string knownETag);

		/// <summary>
		/// Cached gets the agent by fqdn async.
		/// </summary>
		/// <param name="nameOrIpAddress">The name or IP Address.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfo>> StartCachedFindAgentByNameOrIpAddress(string nameOrIpAddress, string knownETag);

		/// <summary>
		/// Finds the agent by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>the agent that has the requested id</returns>
		[Logging(ProduceLogs = false)]
        AgentInfo FindAgentById(string agentId);

		/// <summary>
		/// Finds the agent by id async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>data contract with agent info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfo> StartFindAgentById(string agentId);

		/// <summary>
		/// Cached gets the agent by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfo> CachedFindAgentById(string agentId, string knownETag);

		/// <summary>
		/// Cached gets the agent by id async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfo>> StartCachedFindAgentById(string agentId, string knownETag);

		/// <summary>
		/// Finds the agents that could be associated with the given hypervisor.
		/// </summary>
		/// <param name="hypervisorAgentId">The hypervisor agent id.</param>
		/// <returns>the agents that match the hypervisor</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoCollection FindAgentsForAssociationWithHypervisor(string hypervisorAgentId);

		/// <summary>
		/// Finds the agents that could be associated with the given hypervisor async.
		/// </summary>
		/// <param name="hypervisorAgentId">The hypervisor agent id.</param>
		/// <returns>data contract with agent info collection</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoCollection> StartFindAgentsForAssociationWithHypervisor(string hypervisorAgentId);

		/// <summary>
		/// Cached finds the agents that could be associated with the given hypervisor.
		/// </summary>
		/// <param name="hypervisorAgentId">The hypervisor agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoCollection> CachedFindAgentsForAssociationWithHypervisor(string hypervisorAgentId, string knownETag);

		/// <summary>
		/// Cached finds the agents that could be associated with the given hypervisor async.
		/// </summary>
		/// <param name="hypervisorAgentId">The hypervisor agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentInfoCollection>> StartCachedFindAgentsForAssociationWithHypervisor(string hypervisorAgentId, string knownETag);

		/// <summary>
		/// Finds the hypervisor that could be associated with the given agent.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>the hypervisor, that could be associated with the given agent or null</returns>
		[Logging(ProduceLogs = false)]
        AgentInfoSummary FindHypervisorForAssociationWithAgent(string agentId);

		/// <summary>
		/// Finds the hypervisor that could be associated with the given agent async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>data contract with an agent info summary or null value</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentInfoSummary> StartFindHypervisorForAssociationWithAgent(string agentId);

		/// <summary>
		/// Cached finds the hypervisor that could be associated with the given agent.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentInfoSummary> CachedFindHypervisorForAssociationWithAgent(string agentId, string knownETag);

		/// <summary>
		/// Cached a finds the hypervisor that could be associated with the given agent async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
Task<CachedResponse<AgentInfoSummary>> StartCachedFindHypervisorForAssociationWithAgent(string agentId, string knownETag);

        /// <summary>
        /// Associates the agents with the hypervisor.
        /// </summary>
        /// <param name="associateAgentsRequest">The associate agents request.</param>
        [Logging(ProduceLogs = false)]
        void AssociateAgentsWithHypervisor(AssociateAgentsRequest associateAgentsRequest);

        /// <summary>
        /// Associates the agents with the hypervisor async.
        /// </summary>
        /// <param name="associateAgentsRequest">The associate agents request.</param>
        [Logging(ProduceLogs = false)]
        Task StartAssociateAgentsWithHypervisor(AssociateAgentsRequest associateAgentsRequest);

        /// <summary>
        /// Dissociates the agents from hypervisor.
        /// </summary>
        /// <param name="agentsIdentifiers">The Ids of the agents that needs to be dissociated from hypervisor.</param>
        [Logging(ProduceLogs = false)]
        void DissociateAgentsFromHypervisor(StringCollection agentsIdentifiers);

        /// <summary>
        /// Dissociates the agents from hypervisor async.
        /// </summary>
        /// <param name="agentsIdentifiers">The Ids of the agents that needs to be dissociated from hypervisor.</param>
        [Logging(ProduceLogs = false)]
        Task StartDissociateAgentsFromHypervisor(StringCollection agentsIdentifiers);

		/// <summary>
		/// Gets the agent metadata.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentMetadata GetAgentMetadataById(string agentId);
		/// <summary>
		/// Gets the agent metadata.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadata> StartGetAgentMetadataById(string agentId);

		/// <summary>
		/// Cached gets the agent metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>Requested metadata collection</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentMetadata> CachedGetAgentMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Cached gets the agent metadata by id async.
		/// </summary>
		/// <param name="agentId">The agent id</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>Requested metadata collection</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentMetadata>> StartCachedGetAgentMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Gets the cached agent metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentMetadata GetCachedAgentMetadataById(string agentId);
		/// <summary>
		/// Gets the cached agent metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadata> StartGetCachedAgentMetadataById(string agentId);

		/// <summary>
		/// Cached gets the cached agent metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentMetadata> CachedGetCachedAgentMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Cached gets the cached agent metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentMetadata>> StartCachedGetCachedAgentMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Gets the agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		[Logging(ProduceLogs = false)]
        AgentSummaryMetadata GetAgentSummaryMetadataById(string agentId);
		/// <summary>
		/// Gets the agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentSummaryMetadata> StartGetAgentSummaryMetadataById(string agentId);

		/// <summary>
		/// Cached gets the agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentSummaryMetadata> CachedGetAgentSummaryMetadataById(string agentId, string knownETag);
		/// <summary>
		/// Cached gets the agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetAgentSummaryMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Gets the cached agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentSummaryMetadata GetCachedAgentSummaryMetadataById(string agentId);
		/// <summary>
		/// Gets the cached agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentSummaryMetadata> StartGetCachedAgentSummaryMetadataById(string agentId);

		/// <summary>
		/// Cached gets the cached agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentSummaryMetadata> CachedGetCachedAgentSummaryMetadataById(string agentId, string knownETag);
		/// <summary>
		/// Cached gets the cached agent summary metadata by id.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetCachedAgentSummaryMetadataById(string agentId, string knownETag);

		/// <summary>
		/// Gets the agent summary metadata from last RP.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentSummaryMetadata GetAgentSummaryMetadataFromLastRp(string agentId);
		/// <summary>
		/// Gets the agent summary metadata from last RP.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentSummaryMetadata> StartGetAgentSummaryMetadataFromLastRp(string agentId);

		/// <summary>
		/// Cached gets the agent summary metadata from last RP.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentSummaryMetadata> CachedGetAgentSummaryMetadataFromLastRp(string agentId, string knownETag);
		/// <summary>
		/// Cached gets the agent summary metadata from last RP.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="knownETag">A known ETag</param>
		/// <returns>
		/// Requested metadata collection
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetAgentSummaryMetadataFromLastRp(string agentId, string knownETag);

		/// <summary>
		/// Gets the agent operating system.
		/// </summary>
		/// <param name="agentOperatingSystemRequest">The agent operating information request.</param>
		/// <returns>agent operating system</returns>
		[Logging(ProduceLogs = false)]
        AgentOperatingSystem GetAgentOperatingSystem(AgentOperatingSystemRequest agentOperatingSystemRequest);

		/// <summary>
		/// Gets the agent operating system async.
		/// </summary>
		/// <param name="agentOperatingSystemRequest">The agent operating information request.</param>
		/// <returns>data contract with agent operating system</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentOperatingSystem> StartGetAgentOperatingSystem(AgentOperatingSystemRequest agentOperatingSystemRequest);

		/// <summary>
		/// Gets the agent details info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>agent details info</returns>
		[Logging(ProduceLogs = false)]
        AgentDetailsInfo GetAgentDetails(string agentId);

        /// <summary>
        /// Gets the agent details info async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>data contract with agent details info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentDetailsInfo> StartGetAgentDetails(string agentId);

        /// <summary>
        /// Cached gets the agent details info.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>agent details info</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentDetailsInfo> CachedGetAgentDetails(string agentId, string knownETag);

        /// <summary>
        /// Cached gets the agent details info async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>data contract with agent details info</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentDetailsInfo>> StartCachedGetAgentDetails(string agentId, string knownETag);

		/// <summary>
		/// Gets the agent details in bulk.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		/// <returns>
		/// data contract with agent details info
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentDetailsInfoCollection GetAgentDetailsBulk(string startIndex, string count);

		/// <summary>
		/// Gets the agent details in bulk async.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		/// <returns>
		/// Data contract with agent details info
		/// </returns>
        [Logging(ProduceLogs = false)]
        Task<AgentDetailsInfoCollection> StartGetAgentDetailsBulk(string startIndex, string count);

		/// <summary>
		/// Cached gets the agent details info in bulk.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>
		/// agent details info
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentDetailsInfoCollection> CachedGetAgentDetailsBulk(string startIndex, string count, string knownETag);

		/// <summary>
		/// Cached gets the agent details info in bulk async.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		/// <param name="knownETag">A ETag of previously obtained data</param>
		/// <returns>
		/// Data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentDetailsInfoCollection>> StartCachedGetAgentDetailsBulk(string startIndex, string count, string knownETag);

		/// <summary>
		/// Gets the agent summary info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>Agent summary info</returns>
		[Logging(ProduceLogs = false)]
        AgentSummaryInfo GetAgentSummaryInfo(string agentId);

        /// <summary>
        /// Gets the agent summary info async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>data contract with agent summary info</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentSummaryInfo> StartGetAgentSummaryInfo(string agentId);

        /// <summary>
        /// Cached gets the agent summary info.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentSummaryInfo> CachedGetAgentSummaryInfo(string agentId, string knownETag);

        /// <summary>
        /// Cached gets the agent summary info async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>data contract with cached response</returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentSummaryInfo>> StartCachedGetAgentSummaryInfo(string agentId, string knownETag);

        /// <summary>
        /// Gets the descriptors of all the agents.
        /// </summary>
        /// <returns>Collection of all agent descriptors</returns>
        [Logging(ProduceLogs = false)]
        AgentDescriptorCollection GetAgentDescriptors();
        /// <summary>
        /// Gets the descriptors of all the agents.
        /// </summary>
        /// <returns>Collection of all agent descriptors</returns>
        [Logging(ProduceLogs = false)]
        Task<AgentDescriptorCollection> StartGetAgentDescriptors();

		/// <summary>
		/// Cached gets the descriptors of all the agents.
		/// </summary>
		/// <param name="knownETag">The known ETag of the previously returned data.</param>
		/// <returns>
		/// data contract with cached response
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentDescriptorCollection> CachedGetAgentDescriptors(string knownETag);

        /// <summary>
        /// Cached gets the descriptors of all the agents.
        /// </summary>
        /// <param name="knownETag">A known ETag</param>
        /// <returns>
        /// data contract with cached response
        /// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentDescriptorCollection>> StartCachedGetAgentDescriptors(string knownETag);

		/// <summary>
		/// Sets the agent metadata.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="metadataCredentials">The metadata credentials.</param>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        void SetAgentMetadataCredentials(string agentId, MetadataCredentials metadataCredentials);

		/// <summary>
		/// Sets the agent metadata async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="metadataCredentials">The metadata credentials.</param>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        Task StartSetAgentMetadataCredentials(string agentId, MetadataCredentials metadataCredentials);

		/// <summary>
		/// Sets the agent metadata defaultt credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="defaultCredentials">The default credentials.</param>
        /// <seealso cref="AgentMetadata.SetDefaultCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        void SetAgentMetadataDefaultCredentials(string agentId, BaseCredentials defaultCredentials);

		/// <summary>
		/// Sets the agent metadata defaultt credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="defaultCredentials">The default credentials.</param>
        /// <seealso cref="AgentMetadata.SetDefaultCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        Task StartSetAgentMetadataDefaultCredentials(string agentId, BaseCredentials defaultCredentials);

		/// <summary>
		/// Sets the agent metadata exchange credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="exchangeCredentials">The exchange credentials.</param>
        /// <seealso cref="AgentMetadata.SetExchangeCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        void SetAgentMetadataExchangeCredentials(string agentId, BaseCredentials exchangeCredentials);

		/// <summary>
		/// Sets the agent metadata exchange credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="exchangeCredentials">The exchange credentials.</param>
        /// <seealso cref="AgentMetadata.SetExchangeCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        Task StartSetAgentMetadataExchangeCredentials(string agentId, BaseCredentials exchangeCredentials);

		/// <summary>
		/// Sets the agent metadata SQL credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="sqlCredentials">The SQL credentials.</param>
        /// <seealso cref="AgentMetadata.SetSqlCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        void SetAgentMetadataSqlCredentials(string agentId, SqlCredentials sqlCredentials);

		/// <summary>
		/// Sets the agent metadata SQL credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="sqlCredentials">The SQL credentials.</param>
        /// <seealso cref="AgentMetadata.SetSqlCredentials"/>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        Task StartSetAgentMetadataSqlCredentials(string agentId, SqlCredentials sqlCredentials);

		/// <summary>
		///		Set metadata credentials for the specified agents.
		/// </summary>
		/// <param name="agentsMetadataCredentials">
		///		 The agents metadata credentials.
		/// </param>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        void SetAgentsMetadataCredentials(AgentMetadataCredentialsCollection agentsMetadataCredentials);

		/// <summary>
		///		Set metadata credentials for the specified agents asynchronously.
		/// </summary>
		/// <param name="agentsMetadataCredentials">
		///		 The agents metadata credentials.
		/// </param>
        [Logging(ProduceLogs = false, FormattingInstruction = FormattingInstructionForLogging.ExcludeParameters)]
        Task StartSetAgentsMetadataCredentials(AgentMetadataCredentialsCollection agentsMetadataCredentials);

		/// <summary>
		/// Forces the agent metadata refresh.
		/// </summary>
		[Logging(ProduceLogs = false)]
        void ForceAgentMetadataRefresh(string agentId);

        /// <summary>
        /// Forces the agent metadata refresh async.
        /// </summary>
        [Logging(ProduceLogs = false)]
        Task StartForceAgentMetadataRefresh(string agentId);

        /// <summary>
        /// Forces the agent metadata refresh.
        /// </summary>
        [Logging(ProduceLogs = false)]
        void ForceAgentsMetadataRefresh(AgentIdsCollection agentIds);

        /// <summary>
        /// Forces the agent metadata refresh async.
        /// </summary>
        [Logging(ProduceLogs = false)]
        Task StartForceAgentsMetadataRefresh(AgentIdsCollection agentIds);

		/// <summary>
		/// Forces the agent oracle metadata refresh.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
        [Logging(ProduceLogs = false)]
        void ForceAgentOracleMetadataRefresh(string agentId);

		/// <summary>
		/// Forces the agent oracle metadata refresh.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		[Logging(ProduceLogs = false)]
        Task StartForceAgentOracleMetadataRefresh(string agentId);

		/// <summary>
		/// Gets the agent metadata credentials.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <returns>info with current agent metadata credentials</returns>
        [Logging(ProduceLogs = false)]
        MetadataCredentials GetAgentMetadataCredentials(string agentId);

        /// <summary>
        /// Gets the agent metadata credentials.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>info with current agent metadata credentials</returns>
        [Logging(ProduceLogs = false)]
        Task<MetadataCredentials> StartGetAgentMetadataCredentials(string agentId);

        /// <summary>
        /// Cached gets the agent metadata credentials.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>data contract with cached response</returns>
        [Logging(ProduceLogs = false)]
        CachedResponse<MetadataCredentials> CachedGetAgentMetadataCredentials(string agentId, string knownETag);

        /// <summary>
        /// Cached gets the agent metadata credentials.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="knownETag">A ETag of previously obtained data</param>
        /// <returns>data contract with cached response</returns>
        [Logging(ProduceLogs = false)]
        Task<CachedResponse<MetadataCredentials>> StartCachedGetAgentMetadataCredentials(string agentId, string knownETag);

		/// <summary>
		///		Gets the agents metadata credentials.
		/// </summary>
		/// <returns>
		///		info with agents metadata credentials for the specified agents
		/// </returns>
        [Logging(ProduceLogs = false)]
        AgentMetadataCredentialsCollection GetAgentsMetadataCredentials(AgentIdsCollection agentIds);

		/// <summary>
		///		Gets the agents metadata credentials asynchronously.
		/// </summary>
		/// <returns>
		///		info with agents metadata credentials for the specified agents
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadataCredentialsCollection> StartGetAgentsMetadataCredentials(AgentIdsCollection agentIds);

		/// <summary>
		/// Deletes the agent.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="deleteAgentRequest">The delete agent request.</param>
        [Logging]
        void DeleteAgent(string agentId, DeleteAgentRequest deleteAgentRequest);

        /// <summary>
        /// Deletes the agent async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="deleteAgentRequest">The delete agent request.</param>
		[Logging]
        Task StartDeleteAgent(string agentId, DeleteAgentRequest deleteAgentRequest);
		/// <summary>
		/// Deletes the agents by specified identifiers.
		/// </summary>
		/// <param name="deleteAgentsRequest">Collection of agent identifiers.</param>
		[Logging]
        void DeleteAgents(DeleteAgentsRequest deleteAgentsRequest);

		/// <summary>
		/// Deletes the agents by specified identifiers async.
		/// </summary>
		/// <param name="deleteAgentsRequest">Collection of agent identifiers.</param>
		[Logging]
Task StartDeleteAgents(DeleteAgentsRequest deleteAgentsRequest);

		/// <summary>
		/// Changes the agent descriptor.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		[Logging]
        void ChangeAgentDescriptor(string agentId, AgentDescriptor agentDescriptor);

		/// <summary>
		/// Changes the agent descriptor async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		[Logging]
        Task StartChangeAgentDescriptor(string agentId, AgentDescriptor agentDescriptor);


		/// <summary>
		///     Repairs the agent pairing.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The agent connection details.
		/// </param>
		[Logging]
        void RepairPairing(AgentDescriptor agentDescriptor);

		/// <summary>
		/// Repairs the agent pairing async.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		[Logging]
        Task StartRepairPairing(AgentDescriptor agentDescriptor);

		/// <summary>
		/// Repairs the agent.
		/// </summary>
		/// <param name="request">The request.</param>
		[Logging]
        void RepairAgent(RepairAgentRequest request);

		/// <summary>
		///     Repairs the agent async.
		/// </summary>
		/// <param name="request">
		///     The request.
		/// </param>
		[Logging]
        Task StartRepairAgent(RepairAgentRequest request);

		/// <summary>
		///     Checks if operations like repair agent and agent discovery can work.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		[Logging]
		AgentPairingCheckResult CheckAgentPairing(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Checks if operations like repair agent and agent discovery can work async.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		[Logging]
		Task<AgentPairingCheckResult> StartCheckAgentPairing(AgentDescriptor agentDescriptor);
		
		/// <summary>
		/// Runs validation of a machine by its credentials
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The result of the validation</returns>
		[Logging]
		ValidateMachineResult ValidateVirtualMachine(ValidateMachineRequest request);

        /// <summary>
        /// Runs validation of a machine by its credentials async
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The result of the validation</returns>
        [Logging]
        Task<ValidateMachineResult> StartValidateVirtualMachine(ValidateMachineRequest request);

		/// <summary>
		/// Changes the agent display name.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="newDisplayName">The new display name.</param>
		[Logging]
        void ChangeDisplayName(string agentId, string newDisplayName);

		/// <summary>
		/// Changes the agent display name async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="newDisplayName">The new display name.</param>
		[Logging]
        Task StartChangeDisplayName(string agentId, string newDisplayName);

		/// <summary>
		/// Changes the agent host name.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="newHostName">The new host name.</param>
		[Logging]
        void ChangeHostName(string agentId, string newHostName);

        /// <summary>
        /// Changes the agent host name async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="newHostName">The new host name.</param>
		[Logging]
        Task StartChangeHostName(string agentId, string newHostName);

		/// <summary>
		/// Changes the port.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="portChangeRequest">The port change request.</param>
		[Logging]
        void ChangePort(string agentId, AgentPortChangeRequest portChangeRequest);

        /// <summary>
        /// Changes the port async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="portChangeRequest">The port change request.</param>
		[Logging]
        Task StartChangePort(string agentId, AgentPortChangeRequest portChangeRequest);

		/// <summary>
		/// Changes the operating system of thespecified agent.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <param name="operatingSystemFamily">The operating system family.</param>
        [Logging]
        void ChangeOperatingSystem(string agentId, string operatingSystemFamily);

		/// <summary>
		/// Changes the operating system of thespecified agent async.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <param name="operatingSystemFamily">The operating system family.</param>
        [Logging]
        Task StartChangeOperatingSystem(string agentId, string operatingSystemFamily);

		/// <summary>
		///		Gets the VDS writers.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <returns>The vss writers response.</returns>
		[Logging(ProduceLogs = false)]
        GetVssWritersResponse GetWriters(string agentId);

		/// <summary>
		///		Gets the VDS writers asynchronously.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <returns>The VDS writers response.</returns>
		[Logging(ProduceLogs = false)]
        Task<GetVssWritersResponse> StartGetWriters(string agentId);

		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<GetVssWritersResponse> CachedGetWriters(string agentId, string knownETag);
		
		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<GetVssWritersResponse>> StartCachedGetWriters(string agentId, string knownETag);

		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        GetVssWritersResponse GetCachedWriters(string agentId);
		
		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<GetVssWritersResponse> StartGetCachedWriters(string agentId);

		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<GetVssWritersResponse> CachedGetCachedWriters(string agentId, string knownETag);
		
		/// <summary>
		///		Gets the cached VDS writers associated with the specified agent.
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<GetVssWritersResponse>> StartCachedGetCachedWriters(string agentId, string knownETag);

		/// <summary>
		///		Gets the cached the VDS writers which are excluded from the VSS snapshot creation process
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        GetVssWritersResponse GetExcludedWriters(string agentId);

		/// <summary>
		///		Gets the cached the VDS writers which are excluded from the VSS snapshot creation process
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<GetVssWritersResponse> StartGetExcludedWriters(string agentId);

		/// <summary>
		///		Gets the cached the VDS writers which are excluded from the VSS snapshot creation process
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<GetVssWritersResponse> CachedGetExcludedWriters(string agentId, string knownETag);
		
		/// <summary>
		///		Gets the cached the VDS writers which are excluded from the VSS snapshot creation process
		/// </summary>
		/// <param name="agentId">
		///		The agent identifier.
		/// </param>
		/// <returns>
		///		The VDS writers.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<GetVssWritersResponse>> StartCachedGetExcludedWriters(string agentId, string knownETag);

		/// <summary>
		/// Sets the replicated agent repository.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="repositoryId">The repository id.</param>
        [Logging(ProduceLogs = false)]
        void SetReplicatedAgentRepository(string agentId, string repositoryId);

		/// <summary>
		/// Sets the replicated agent repository async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="repositoryId">The repository id.</param>
        [Logging(ProduceLogs = false)]
        Task StartSetReplicatedAgentRepository(string agentId, string repositoryId);

		/// <summary>
		/// Validates the agent creation parameters.
		/// </summary>
		/// <param name="addAgentRequest">The add agent request.</param>
        [Logging(ProduceLogs = false)]
        void ValidateAgentCreationParameters(AddAgentRequest addAgentRequest);

		/// <summary>
		/// Validates the agent creation parameters async.
		/// </summary>
		/// <param name="addAgentRequest">The add agent request.</param>
        [Logging(ProduceLogs = false)]
        Task StartValidateAgentCreationParameters(AddAgentRequest addAgentRequest);

		/// <summary>
		/// Validates the agent creation parameters for deploy.
		/// </summary>
		/// <param name="esxServerHostDescriptor">The esx server host descriptor.</param>
        [Logging(ProduceLogs = false)]
        void ValidateAgentCreationParametersForDeploy(AgentDescriptor esxServerHostDescriptor);

        /// <summary>
        /// Validates the agent creation parameters for deploy async.
        /// </summary>
        /// <param name="esxServerHostDescriptor">The esx server host descriptor.</param>
        [Logging(ProduceLogs = false)]
        Task StartValidateAgentCreationParametersForDeploy(AgentDescriptor esxServerHostDescriptor);

		/// <summary>
		/// Updates the agent credentials for esxServer.
		/// </summary>
		/// <param name="esxServerHostDescriptor">The esx server host descriptor.</param>
        [Logging(ProduceLogs = false)]
        void UpdateAgentCredentialsForEsxServer(AgentDescriptor esxServerHostDescriptor);

        /// <summary>
        /// Updates the agent credentials for esxServer async.
        /// </summary>
        /// <param name="esxServerHostDescriptor">The esx server host descriptor.</param>
        [Logging(ProduceLogs = false)]
        Task StartUpdateAgentCredentialsForEsxServer(AgentDescriptor esxServerHostDescriptor);

		/// <summary>
		///		Updates the agent credentials for HyperV server.
		/// </summary>
		/// <param name="hyperVServerHostDescriptor">
		///		The HyperV server host descriptor.
		/// </param>
        [Logging(ProduceLogs = false)]
        void UpdateAgentCredentialsForHyperVServer(AgentDescriptor hyperVServerHostDescriptor);

		/// <summary>
		///		Updates the agent credentials for HyperV server asynchronously.
		/// </summary>
		/// <param name="hyperVServerHostDescriptor">
		///		The HyperV server host descriptor.
		/// </param>
		[Logging(ProduceLogs = false)]
        Task StartUpdateAgentCredentialsForHyperVServer(AgentDescriptor hyperVServerHostDescriptor);
		
		/// <summary>
		/// Verifies the connect.
		/// </summary>
		/// <param name="useNtlm">The use NTLM.</param>
		/// <param name="agentDescriptor">The descriptor of agent.</param>
		/// <returns>unique ID of successful connect</returns>
		[Logging]
        Guid VerifyConnect(string useNtlm, AgentDescriptor agentDescriptor);

		/// <summary>
		/// Verifies the connect async.
		/// </summary>
		/// <param name="useNtlm">The use NTLM.</param>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>unique ID of successful connect</returns>
		[Logging]
        Task<Guid> StartVerifyConnect(string useNtlm, AgentDescriptor agentDescriptor);

		/// <summary>
		/// Checks if the specified IP is part of the cluster.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>
		///		<c>True</c> if the specifed IP is part of the cluster, otherwise <c>false</c>.
		/// </returns>
		[Logging(ProduceLogs = false)]
        bool IsClusterAddress(AgentDescriptor agentDescriptor);

		/// <summary>
		///		Checks if the specified IP is part of the cluster asynchronously.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>
		///		<c>True</c> if the specifed IP is part of the cluster, otherwise <c>false</c>.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<bool> StartIsClusterAddress(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Validates the agent parameters for protection.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The descriptor of selected Agent for add.
		/// </param>
		/// <returns>
		///     Agent pairing check result.
		/// </returns>
		[Logging]
        AgentPairingCheckResult ValidateAgentProtectionAbility(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Validates the agent parameters for protection async.
		/// </summary>
		/// <param name="agentDescriptor">
		///     The descriptor of selected Agent for add.
		/// </param>
		/// <returns>
		///     Agent pairing check result.
		/// </returns>
		[Logging]
        Task<AgentPairingCheckResult> StartValidateAgentProtectionAbility(AgentDescriptor agentDescriptor);

		/// <summary>
		///		Gets the backup agent metadata.
		/// </summary>
		/// <param name="agentId">
		///		The agent id.
		/// </param>
		/// <param name="repositoryId">
		///		The repository id.
		/// </param>
		/// <returns>
		///		The backup agent metadata.
		/// </returns>
		[Logging(ProduceLogs = false)]
        AgentMetadata GetBackupAgentMetadata(string agentId, string repositoryId);

		/// <summary>
		///		Gets the backup agent metadata.
		/// </summary>
		/// <param name="agentId">
		///		The agent id.
		/// </param>
		/// <param name="repositoryId">
		///		The repository id.
		/// </param>
		/// <returns>
		///		The backup agent metadata.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadata> StartGetBackupAgentMetadata(string agentId, string repositoryId);

		/// <summary>
		///		Gets the cached backup agent metadata.
		/// </summary>
		/// <param name="agentId">
		///		The agent id.
		/// </param>
		/// <param name="repositoryId">
		///		The repository id.
		/// </param>
		/// <returns>
		///		The backup agent metadata.
		/// </returns>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentMetadata> CachedGetBackupAgentMetadata(string agentId, string repositoryId, string knownETag);

		/// <summary>
		///		Gets the cached backup agent metadata.
		/// </summary>
		/// <param name="agentId">
		///		The agent id.
		/// </param>
		/// <param name="repositoryId">
		///		The repository id.
		/// </param>
		/// <returns>
		///		The backup agent metadata.
		/// </returns>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentMetadata>> StartCachedGetBackupAgentMetadata(string agentId, string repositoryId, string knownETag);

		/// <summary>
		///     Sets the schedule for volumes.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="volumeScheduleUpdateRequest">The volume schedule update request.</param>
		[Logging]
        void SetScheduleForVolumes(string agentId, VolumeScheduleUpdateRequest volumeScheduleUpdateRequest);

		/// <summary>
		///     Sets the schedule for volumes async.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="volumeScheduleUpdateRequest">The volume schedule update request.</param>
		[Logging]
        Task StartSetScheduleForVolumes(string agentId, VolumeScheduleUpdateRequest volumeScheduleUpdateRequest);

		/// <summary>
		/// Sets the protection storage configuration.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		/// <param name="storageConfiguration">The storage configuration.</param>
        [Logging(ProduceLogs = false)]
        void SetStorageConfiguration(string agentId, AgentProtectionStorageConfiguration storageConfiguration);

        /// <summary>
        /// Sets the protection storage configuration async.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="storageConfiguration">The storage configuration.</param>
        [Logging(ProduceLogs = false)]
        Task StartSetStorageConfiguration(string agentId, AgentProtectionStorageConfiguration storageConfiguration);

		/// <summary>
		///     Gets the supported features for agent.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>Agent supported features</returns>
		[Logging(ProduceLogs = false)]
        AgentFeatures GetAgentFeatures(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Gets the supported features for agent async.
		/// </summary>
		/// <param name="agentDescriptor">The agent descriptor.</param>
		/// <returns>Agent supported features</returns>
		[Logging(ProduceLogs = false)]
        Task<AgentFeatures> StartGetAgentFeatures(AgentDescriptor agentDescriptor);

		/// <summary>
		///     Determines whether repository can be changed for the specified agent.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <returns>The check result, <c>true</c> if repository can be changed, otherwise <c>false</c>.</returns>
		[Logging]
        bool IsChangingRepositoryAllowed(string agentId);

		/// <summary>
		///     Determines whether repository can be changed for the specified agent.
		/// </summary>
		/// <param name="agentId">The agent identifier.</param>
		/// <returns>The check result, <c>true</c> if repository can be changed, otherwise <c>false</c>.</returns>
		[Logging]
        Task<bool> StartIsChangingRepositoryAllowed(string agentId);

		/// <summary>
		///     Validates the self protect restriction.
		/// </summary>
		/// <param name="agentsIdentifiers">
		///     Collection of agent identifiers to be removed.
		/// </param>
        [Logging(ProduceLogs = false)]
        void ValidateSelfProtectRestriction(StringCollection agentsIdentifiers);

		/// <summary>
		///     Validates the self protect restriction async.
		/// </summary>
		/// <param name="agentsIdentifiers">
		///     Collection of agent identifiers to be removed.
		/// </param>
        [Logging(ProduceLogs = false)]
        Task StartValidateSelfProtectRestriction(StringCollection agentsIdentifiers);

		/// <summary>
		///		Determines whether if the specified agent is already protected with another backup type.
		/// </summary>
		/// <param name="agentDescriptor">
		///		The agent descriptor.
		/// </param>
		/// <returns>
		///		The check result, <c>true</c> if agent is already protected with another type, otherwise <c>false</c>.
		/// </returns>
		[Logging]
        bool IsAgentAlreadyProtectedWithAnotherType(AgentDescriptor agentDescriptor);

		/// <summary>
		///		Determines whether if the specified agent is already protected with another backup type.
		/// </summary>
		/// <param name="agentDescriptor">
		///		The agent descriptor.
		/// </param>
		/// <returns>
		///		The check result, <c>true</c> if agent is already protected with another type, otherwise <c>false</c>.
		/// </returns>
		[Logging]
        Task<bool> StartIsAgentAlreadyProtectedWithAnotherType(AgentDescriptor agentDescriptor);

		/// <summary>
		/// Gets the metadata gathering settings for the agent with the given id. Like the other
		/// reads in this contract, it produces no logs.
		/// </summary>
		[Logging(ProduceLogs = false)]
        AgentMetadataGatheringSettings GetAgentMetadataGatheringSettings(string agentId);

		/// <summary>
		/// Asynchronous form of GetAgentMetadataGatheringSettings. It takes the same agent id and
		/// its Task yields the same settings type.
		/// </summary>
		[Logging(ProduceLogs = false)]
        Task<AgentMetadataGatheringSettings> StartGetAgentMetadataGatheringSettings(string agentId);

		/// <summary>
		/// Cached form of the settings read. Pass the ETag of the settings obtained earlier; the
		/// result is wrapped in a CachedResponse rather than returned directly.
		/// </summary>
		[Logging(ProduceLogs = false)]
        CachedResponse<AgentMetadataGatheringSettings> CachedGetAgentMetadataGatheringSettings(string agentId, string knownETag);

		/// <summary>
		/// Asynchronous form of CachedGetAgentMetadataGatheringSettings. It takes the same agent id
		/// and known ETag.
		/// </summary>
		[Logging(ProduceLogs = false)]
        Task<CachedResponse<AgentMetadataGatheringSettings>> StartCachedGetAgentMetadataGatheringSettings(string agentId, string knownETag);

		/// <summary>
		/// Stores metadata gathering settings for the agent with the given id, using the same
		/// settings type the getters return. Unlike the other writes in this contract, it is marked
		/// not to produce logs.
		/// </summary>
		[Logging(ProduceLogs = false)]
        void SetAgentMetadataGatheringSettings(string agentId, AgentMetadataGatheringSettings settings);

		/// <summary>
		/// Asynchronous form of SetAgentMetadataGatheringSettings. The Task carries no result, so
		/// any failure surfaces only when the Task is observed.
		/// </summary>
		[Logging(ProduceLogs = false)]
        Task StartSetAgentMetadataGatheringSettings(string agentId, AgentMetadataGatheringSettings settings);
    }
}
