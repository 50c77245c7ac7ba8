/*
 * Declares the client-side contract for replication between cores. It covers finding remote cores
 * and their repositories, pairing by request or by demand, and answering pending pairing requests.
 * It also covers adding, removing and pausing agents, agent and core replication settings,
 * failover switches, and reading replicated recovery points. Each operation other than
 * ResetConnection comes as a blocking method and a Task-returning twin named with a Start prefix,
 * and many reads also have Cached forms that take a knownETag and return a CachedResponse. Ids
 * come back as Guid but are passed in as strings, as are flags and paging counts, so callers must
 * format them as text.
 */
using System;
using System.Threading.Tasks;


using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.Replication.Status;

using Replay.Core.Contracts.RecoveryPoints;

using WCFClientBase;




namespace Replay.Core.Client
{
    /// <summary>
    /// An implementation must supply both forms of each call: the Start form wraps the blocking
    /// method's result type in Task, or returns plain Task where the blocking method is void.
    /// </summary>
    public interface IReplicationManagementCoreClient
    {
        /// <summary>
        /// This is the only member with no Start or Cached counterpart. It takes and returns
        /// nothing, so whatever connection state it resets lives entirely in the implementation,
        /// since an interface holds none.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// forceRefresh is a string rather than a bool, so the caller sends its textual form; the
        /// interface itself fixes no accepted values.
        /// </summary>
        RemoteCores GetRemoteCores(
            string forceRefresh);

        Task<RemoteCores> StartGetRemoteCores(
            string forceRefresh);

        /// <summary>
        /// The Cached form adds knownETag, the entity tag the caller already holds, and wraps the
        /// result in CachedResponse&lt;RemoteCores&gt; instead of returning RemoteCores directly.
        /// </summary>
        CachedResponse<RemoteCores> CachedGetRemoteCores(
            string forceRefresh,
            string knownETag);

        Task<CachedResponse<RemoteCores>> StartCachedGetRemoteCores(
            string forceRefresh,
            string knownETag);

        /// <summary>
        /// Resolves a RemoteCoreDescriptor to a Guid; GetCoreIdByUrl further down returns the same
        /// Guid type from a host URI string instead.
        /// </summary>
        Guid GetCoreIdByDescriptor(
            RemoteCoreDescriptor descriptor);

        Task<Guid> StartGetCoreIdByDescriptor(
            RemoteCoreDescriptor descriptor);

        /// <summary>
        /// The Demand check takes a full RemoteCoreDescriptor, while the Request check below takes
        /// only a hostUri string; both return a Guid.
        /// </summary>
        Guid VerifyCorePairingAbilityByDemand(
            RemoteCoreDescriptor descriptor);

        Task<Guid> StartVerifyCorePairingAbilityByDemand(
            RemoteCoreDescriptor descriptor);

        Guid VerifyCorePairingAbilityByRequest(
            string hostUri);

        Task<Guid> StartVerifyCorePairingAbilityByRequest(
            string hostUri);

        /// <summary>
        /// Returns summaries of master cores for a descriptor; a single RemoteCoreSummaryInfo is
        /// what GetAvailableRepositoriesByCoreInfo accepts.
        /// </summary>
        RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand(
            RemoteCoreDescriptor descriptor);

        Task<RemoteCoreSummaryInfoCollection> StartGetRemoteMasterCoresForDemand(
            RemoteCoreDescriptor descriptor);

        Guid GetCoreIdByUrl(
            string hostUri);

        Task<Guid> StartGetCoreIdByUrl(
            string hostUri);

        /// <summary>
        /// Repositories can be listed three ways: with no argument, for one RemoteCoreSummaryInfo,
        /// or as lighter RepositorySummaryInfoCollection summaries instead of a
        /// RepositoryInfoCollection.
        /// </summary>
        RepositoryInfoCollection GetAvailableRepositories();

        Task<RepositoryInfoCollection> StartGetAvailableRepositories();

        RepositoryInfoCollection GetAvailableRepositoriesByCoreInfo(
            RemoteCoreSummaryInfo coreInfo);

        Task<RepositoryInfoCollection> StartGetAvailableRepositoriesByCoreInfo(
            RemoteCoreSummaryInfo coreInfo);

        RepositorySummaryInfoCollection GetAvailableRepositoriesSummaries();

        Task<RepositorySummaryInfoCollection> StartGetAvailableRepositoriesSummaries();

        RepositoryInfoCollection GetRemoteCoreRepositories(
            RemoteCoreDescriptor descriptor);

        Task<RepositoryInfoCollection> StartGetRemoteCoreRepositories(
            RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Unlike GetRemoteCoreRepositories, which takes a descriptor, this form takes the slave
        /// core id as a string.
        /// </summary>
        RepositoryInfoCollection GetRemoteCoreRepositoriesForDemand(
            string slaveCoreId);

        Task<RepositoryInfoCollection> StartGetRemoteCoreRepositoriesForDemand(
            string slaveCoreId);

        /// <summary>
        /// Slave-side calls key the core by slaveCoreId as text, so a Guid obtained from the id
        /// lookups above must be converted to a string before it is passed here.
        /// </summary>
        void UpdateSlaveCoreSettings(
            string slaveCoreId,
            UpdateCoreSettingsRequest coreSettingsRequest);

        Task StartUpdateSlaveCoreSettings(
            string slaveCoreId,
            UpdateCoreSettingsRequest coreSettingsRequest);

        void SetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId,
            ReplicationPolicy policy);

        Task StartSetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId,
            ReplicationPolicy policy);

        ReplicationPolicy GetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId);

        Task<ReplicationPolicy> StartGetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId);

        /// <summary>
        /// Same inputs as GetRemoteSlaveCoreReplicationPolicy plus knownETag. The matching Set
        /// method has no Cached form because it returns nothing.
        /// </summary>
        CachedResponse<ReplicationPolicy> CachedGetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId,
            string knownETag);

        Task<CachedResponse<ReplicationPolicy>> StartCachedGetRemoteSlaveCoreReplicationPolicy(
            string slaveCoreId,
            string knownETag);

        /// <summary>
        /// Recovery-point reads run from coarse to fine: info for all replicated agents of a core
        /// here, then per-agent lists, ranged lists and counts below. Each comes in plain, Start
        /// and Cached forms.
        /// </summary>
        RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo(
            string coreId);

        Task<RemoteAgentRecoveryPointsInfoCollection> StartGetReplicatedAgentsRecoveryPointsInfo(
            string coreId);

        CachedResponse<RemoteAgentRecoveryPointsInfoCollection> CachedGetReplicatedAgentsRecoveryPointsInfo(
            string coreId,
            string knownETag);

        Task<CachedResponse<RemoteAgentRecoveryPointsInfoCollection>> StartCachedGetReplicatedAgentsRecoveryPointsInfo(
            string coreId,
            string knownETag);

        RecoveryPointSummaryInfoCollection GetRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId);

        Task<RecoveryPointSummaryInfoCollection> StartGetRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId);

        CachedResponse<RecoveryPointSummaryInfoCollection> CachedGetRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string knownETag);

        Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedGetRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string knownETag);

        /// <summary>
        /// skipCount and maxCount are strings, so paging values travel as text. Combined with
        /// GetCountRemoteAgentsRecoveryPoints, a caller can plan pages: a count of 45 with maxCount
        /// "20" needs skipCount "0", "20" and "40".
        /// </summary>
        RecoveryPointSummaryInfoCollection SelectRangeRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string skipCount,
            string maxCount);

        Task<RecoveryPointSummaryInfoCollection> StartSelectRangeRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string skipCount,
            string maxCount);

        CachedResponse<RecoveryPointSummaryInfoCollection> CachedSelectRangeRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string skipCount,
            string maxCount,
            string knownETag);

        Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedSelectRangeRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string skipCount,
            string maxCount,
            string knownETag);

        /// <summary>
        /// This is the only member here that returns a bare int; its Cached form wraps the count as
        /// CachedResponse&lt;int&gt;.
        /// </summary>
        int GetCountRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId);

        Task<int> StartGetCountRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId);

        CachedResponse<int> CachedGetCountRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string knownETag);

        Task<CachedResponse<int>> StartCachedGetCountRemoteAgentsRecoveryPoints(
            string coreId,
            string agentId,
            string knownETag);

        /// <summary>
        /// RequestPairing takes a pairing request and DemandPairing a pairing demand, and each
        /// returns a Guid. Each has its own AddAgents method that takes the core id as a string and
        /// also returns a Guid.
        /// </summary>
        Guid RequestPairing(
            RemoteCoreReplicationPairingRequest descriptor);

        Task<Guid> StartRequestPairing(
            RemoteCoreReplicationPairingRequest descriptor);

        Guid AddAgentsByRequest(
            string coreId,
            AddAgentsRequest addAgentsRequest);

        Task<Guid> StartAddAgentsByRequest(
            string coreId,
            AddAgentsRequest addAgentsRequest);

        Guid DemandPairing(
            RemoteCoreReplicationPairingDemand descriptor);

        Task<Guid> StartDemandPairing(
            RemoteCoreReplicationPairingDemand descriptor);

        Guid AddAgentsByDemand(
            string coreId,
            AddAgentsDemand addAgentsDemand);

        Task<Guid> StartAddAgentsByDemand(
            string coreId,
            AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// deleteRecoveryPoints is a string flag. DeleteSlaveCore takes no such flag, while
        /// DeleteMasterCore does.
        /// </summary>
        void DeletePairing(
            string coreId,
            string deleteRecoveryPoints);

        Task StartDeletePairing(
            string coreId,
            string deleteRecoveryPoints);

        void DeleteSlaveCore(
            string coreId);

        Task StartDeleteSlaveCore(
            string coreId);

        void DeleteMasterCore(string coreId, string deleteRecoveryPoints);

        Task StartDeleteMasterCore(string coreId, string deleteRecoveryPoints);

        /// <summary>
        /// Pending requests are read as a whole collection or one at a time by requestId.
        /// RespondToPairingRequest, RespondToAddAgentsByRequest and IgnorePairingRequest take the
        /// same requestId string.
        /// </summary>
        PendingReplicationPairingRequestCollection GetPendingPairingRequests();

        Task<PendingReplicationPairingRequestCollection> StartGetPendingPairingRequests();

        CachedResponse<PendingReplicationPairingRequestCollection> CachedGetPendingPairingRequests(
            string knownETag);

        Task<CachedResponse<PendingReplicationPairingRequestCollection>> StartCachedGetPendingPairingRequests(
            string knownETag);

        PendingReplicationPairingRequest GetPendingPairingRequest(
            string requestId);

        Task<PendingReplicationPairingRequest> StartGetPendingPairingRequest(
            string requestId);

        CachedResponse<PendingReplicationPairingRequest> CachedGetPendingPairingRequest(
            string requestId,
            string knownETag);

        Task<CachedResponse<PendingReplicationPairingRequest>> StartCachedGetPendingPairingRequest(
            string requestId,
            string knownETag);

        void RespondToPairingRequest(
            string requestId,
            PendingReplicationPairingResponse response);

        Task StartRespondToPairingRequest(
            string requestId,
            PendingReplicationPairingResponse response);

        void RespondToAddAgentsByRequest(
            string requestId,
            PendingReplicationAgents response);

        Task StartRespondToAddAgentsByRequest(
            string requestId,
            PendingReplicationAgents response);

        void IgnorePairingRequest(
            string requestId);

        Task StartIgnorePairingRequest(
            string requestId);

        /// <summary>
        /// Agent removal differs by side: the master form carries a deleteRecoveryPoints flag and
        /// the slave form does not.
        /// </summary>
        void DeleteAgentFromMaster(
            string coreId,
            string agentId,
            string deleteRecoveryPoints); 

        Task StartDeleteAgentFromMaster(
            string coreId,
            string agentId,
            string deleteRecoveryPoints);

        void DeleteAgentFromSlave(
            string coreId,
            string agentId);

        Task StartDeleteAgentFromSlave(
            string coreId,
            string agentId);

        void SetAgentReplicationSettings(
            string agentId,
            AgentReplicationSettings replicationSettings);

        Task StartSetAgentReplicationSettings(
            string agentId,
            AgentReplicationSettings replicationSettings);

        AgentReplicationSettings GetAgentReplicationSettings(
            string agentId);

        Task<AgentReplicationSettings> StartGetAgentReplicationSettings(
            string agentId);

        CachedResponse<AgentReplicationSettings> CachedGetAgentReplicationSettings(
            string agentId,
            string knownETag);

        Task<CachedResponse<AgentReplicationSettings>> StartCachedGetAgentReplicationSettings(
            string agentId,
            string knownETag);

        /// <summary>
        /// Three pause setters differ only in how the core is named: a slaveCoreId, no core id at
        /// all, or a masterCoreId. Each also takes an agentId and a ReplicationPauseConfiguration.
        /// </summary>
        void SetAgentReplicationPauseConfiguration(
            string slaveCoreId,
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        Task StartSetAgentReplicationPauseConfiguration(
            string slaveCoreId,
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        void SetAgentReplicationPauseConfigurationForSlaveCores(
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        Task StartSetAgentReplicationPauseConfigurationForSlaveCores(
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        void SetAgentReplicationPauseConfigurationForMasterCores(
            string masterCoreId,
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        Task StartSetAgentReplicationPauseConfigurationForMasterCores(
            string masterCoreId,
            string agentId,
            ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// The Get has Cached forms; the matching Set returns nothing.
        /// </summary>
        ReplicationServiceConfiguration GetReplicationConfiguration();

        Task<ReplicationServiceConfiguration> StartGetReplicationConfiguration();

        CachedResponse<ReplicationServiceConfiguration> CachedGetReplicationConfiguration(
            string knownETag);

        Task<CachedResponse<ReplicationServiceConfiguration>> StartCachedGetReplicationConfiguration(
            string knownETag);

        void SetReplicationConfiguration(
            ReplicationServiceConfiguration replicationConfiguration);

        Task StartSetReplicationConfiguration(
            ReplicationServiceConfiguration replicationConfiguration);

        /// <summary>
        /// ForceReplication and RequestForceReplication take the same ForceReplicationRequest type
        /// but are separate operations.
        /// </summary>
        void ForceReplication(
            ForceReplicationRequest forceReplicationRequest);

        Task StartForceReplication(
            ForceReplicationRequest forceReplicationRequest);

        /// <summary>
        /// ignoreReplication is a string flag; the reverse switch, SwitchFailoverAgentToReplicated,
        /// takes no such flag.
        /// </summary>
        void SwitchReplicatedAgentToFailover(
            string coreId,
            string agentId,
            string ignoreReplication);

        Task StartSwitchReplicatedAgentToFailover(
            string coreId,
            string agentId,
            string ignoreReplication);

        void SwitchFailoverAgentToReplicated(
            string coreId,
            string agentId);

        Task StartSwitchFailoverAgentToReplicated(
            string coreId,
            string agentId);

        /// <summary>
        /// The four verify methods cover demand and request inputs, each in a plain form and a
        /// ForExistingCore form that adds a coreId string. All return void, so no check result
        /// comes back as a value.
        /// </summary>
        void VerifyAddAgentsByDemand(
            AddAgentsVerificationByDemand verificationRequest);

        Task StartVerifyAddAgentsByDemand(
            AddAgentsVerificationByDemand verificationRequest);

        void VerifyAddAgentsByRequest(
            AddAgentsVerificationByRequest verificationRequest);

        Task StartVerifyAddAgentsByRequest(
            AddAgentsVerificationByRequest verificationRequest);

        void VerifyAddAgentsByDemandForExistingCore(
            string coreId,
            AddAgentsVerificationByDemand verificationRequest);

        Task StartVerifyAddAgentsByDemandForExistingCore(
            string coreId,
            AddAgentsVerificationByDemand verificationRequest);

        void VerifyAddAgentsByRequestForExistingCore(
            string coreId,
            AddAgentsVerificationByRequest verificationRequest);

        Task StartVerifyAddAgentsByRequestForExistingCore(
            string coreId,
            AddAgentsVerificationByRequest verificationRequest);

        void RequestForceReplication(
            ForceReplicationRequest forceReplicationRequest);

        Task StartRequestForceReplication(
            ForceReplicationRequest forceReplicationRequest);

        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(
            string slaveCoreId);

        Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationships(
            string slaveCoreId);

        /// <summary>
        /// Keyed by slaveCoreId as a string. The BySlaveDescriptor variant below takes a
        /// RemoteCoreDescriptor instead and has no Cached form.
        /// </summary>
        CachedResponse<AgentRepositoryRelationshipCollection> CachedGetAgentRepositoryRelationships
        (
            string slaveCoreId,
            string knownETag
        );

        Task<CachedResponse<AgentRepositoryRelationshipCollection>> StartCachedGetAgentRepositoryRelationships(
            string slaveCoreId,
            string knownETag);

        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsBySlaveDescriptor(
            RemoteCoreDescriptor descriptor);

        Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsBySlaveDescriptor(
            RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Returns the same RemoteCoreSummaryInfo type that GetAvailableRepositoriesByCoreInfo
        /// accepts, built from a descriptor.
        /// </summary>
        RemoteCoreSummaryInfo GetRemoteCoreSummaryInfoWithoutPairing(
            RemoteCoreDescriptor descriptor);

        Task<RemoteCoreSummaryInfo> StartGetRemoteCoreSummaryInfoWithoutPairing(
            RemoteCoreDescriptor descriptor);

        /// <summary>
        /// This is the blocking call. Because the Start prefix marks the Task form, its
        /// asynchronous twin is StartStartCloudReplication.
        /// </summary>
        void StartCloudReplication(string agentId);

        Task StartStartCloudReplication(string agentId);
    };
}
