using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.Replication.Status;
using Replay.Core.Contracts.Repositories;
using Replay.ServiceHost.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// This interface allows the configuration, management, and monitoring of replication between Cores.
    /// </summary>
    [ServiceContract(Namespace = Namespaces.ManagementServiceNs)]
    [ManagementService("replication/")]
    [Description("This interface allows the configuration, management, and monitoring of replication between Cores.")]
    public interface IReplicationManagement
    {
        /// <summary>
        /// Gets a list of all of the remote cores this core knows about, both master and slave
        /// </summary>
        [WebGet(UriTemplate = "cores/?forceRefresh={forceRefresh}")]
        [Description("Gets a list of all of the remote cores this core knows about, both master and slave")]
        [FaultContract(typeof(ServerError))]
        RemoteCores GetRemoteCores(string forceRefresh);

        /// <summary>
        /// Tests a core descriptor to validate the ability to connect to it. Returns CoreId. Using NTLM authentication.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/descriptor", Method = "PUT")]
        [Description("Tests a core descriptor to validate the ability to connect to it. Returns CoreId. Using NTLM authentication.")]
        [FaultContract(typeof(ServerError))]
        Guid GetCoreIdByDescriptor(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Tests a core descriptor to validate the ability to create pairing to remote core. Returns CoreId. Using NTLM authentication.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/verify/demand", Method = "PUT")]
        [Description("Tests a core descriptor to validate the ability to create pairing to remote core. Returns CoreId. Using NTLM authentication.")]
        [FaultContract(typeof(ServerError))]
        Guid VerifyCorePairingAbilityByDemand(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Tests a core descriptor to validate the ability to create pairing to remote core. Returns CoreId. Using anonymous authentication.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/verify/request/{hostUri}", Method = "PUT")]
        [Description("Tests a core descriptor to validate the ability to create pairing to remote core. Returns CoreId. Using anonymous authentication.")]
        [FaultContract(typeof(ServerError))]
        Guid VerifyCorePairingAbilityByRequest(string hostUri);

        /// <summary>
        /// Getting remote masers cores info for current slave core.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/masters", Method = "PUT")]
        [Description("Getting remote masers cores info for current slave core.")]
        [FaultContract(typeof(ServerError))]
        RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Tests connection to a remote core. Returns CoreId. Using Anonymous authentication
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{hostUri}", Method = "PUT")]
        [Description("Tests connection to a remote core. Returns CoreId. Using Anonymous authentication")]
        [FaultContract(typeof(ServerError))]
        Guid GetCoreIdByUrl(string hostUri);

        /// <summary>
        /// Gets the repositories on a core available for incoming replication
        /// </summary>
        [Obsolete("This method actually is not supported and there is only for compatibility purposes. Please use newer method instead of", true)]
        [WebInvoke(UriTemplate = "repositories", Method = "PUT")]
        [Description("Old method. Gets the repositories on a core available for incoming replication")]
        [FaultContract(typeof(ServerError))]
        RepositoryInfoCollection GetAvailableRepositories();

        /// <summary>
        /// Gets the repositories on a core available for incoming replication
        /// </summary>
        [WebInvoke(UriTemplate = "availableRepositories", Method = "PUT")]
        [Description("Gets the repositories on a core available for incoming replication")]
        [FaultContract(typeof(ServerError))]
        RepositoryInfoCollection GetAvailableRepositoriesByCoreInfo(RemoteCoreSummaryInfo coreInfo);

        /// <summary>
        /// Gets the repositories on a core available for incoming replication
        /// </summary>
        [WebInvoke(UriTemplate = "repositoriesSummaries", Method = "PUT")]
        [Description("Gets the repositories on a core available for incoming replication")]
        [FaultContract(typeof(ServerError))]
        RepositorySummaryInfoCollection GetAvailableRepositoriesSummaries();

        /// <summary>
        /// Gets the repositories on a remote core.  Admin credentials on the remote core are required
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/repositories", Method = "PUT")]
        [Description("Gets the repositories on a remote core.  Admin credentials on the remote core are required")]
        [FaultContract(typeof(ServerError))]
        RepositoryInfoCollection GetRemoteCoreRepositories(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Gets the repositories on a remote core for. Uses certificate authentication and works only for demanded core.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slaves/{slaveCoreId}/pairingdemand/repositories", Method = "PUT")]
        [Description("Gets the repositories on a remote core for. Uses certificate authentication and works only for demanded core.")]
        [FaultContract(typeof(ServerError))]
        RepositoryInfoCollection GetRemoteCoreRepositoriesForDemand(string slaveCoreId);

        /// <summary>
        /// Sets remote slave core configuration. This work with a master core side only.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slaves/{slaveCoreId}/settings", Method = "PUT")]
        [Description("Sets remote slave core configuration. This work with a master core side only.")]
        [FaultContract(typeof(ServerError))]
        void UpdateSlaveCoreSettings(string slaveCoreId, UpdateCoreSettingsRequest coreSettingsRequest);

        /// <summary>
        /// Sets remote slave core replication policy. This work with a master core side only.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slaves/{slaveCoreId}/settings/policy", Method = "PUT")]
        [Description("Sets remote slave core replication policy. This work with a master core side only.")]
        [FaultContract(typeof(ServerError))]
        void SetRemoteSlaveCoreReplicationPolicy(string slaveCoreId, ReplicationPolicy policy);

        /// <summary>
        /// Gets remote slave core replication policy. This work with a master core side only.
        /// </summary>
        [WebGet(UriTemplate = "cores/slaves/{slaveCoreId}/settings/policy")]
        [Description("Gets remote slave core replication policy. This work with a master core side only.")]
        [FaultContract(typeof(ServerError))]
        ReplicationPolicy GetRemoteSlaveCoreReplicationPolicy(string slaveCoreId);

        /// <summary>
        /// Gets the list of agents which have recovery points on a remote slave core.
        /// </summary>
        [WebGet(UriTemplate = "cores/{coreId}/agents/rpsinfo")]
        [Description("Gets the list of agents which have recovery points on a remote slave core.")]
        [FaultContract(typeof(ServerError))]
        RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo(string coreId);

        /// <summary>
        /// Gets the replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.
        /// </summary>
        [WebGet(UriTemplate = "cores/{coreId}/agents/{agentid}/recoveryPoints")]
        [Description("Gets the replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.")]
        [FaultContract(typeof(ServerError))]
        RecoveryPointSummaryInfoCollection GetRemoteAgentsRecoveryPoints(string coreId, string agentId);

        /// <summary>
        /// Gets the range of replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.
        /// </summary>
        [WebGet(UriTemplate = "cores/{coreId}/agents/{agentid}/skipCount/{skipCount}/maxCount/{maxCount}/recoveryPoints")]
        [Description("Gets the range of replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.")]
        [FaultContract(typeof(ServerError))]
        RecoveryPointSummaryInfoCollection SelectRangeRemoteAgentsRecoveryPoints(string coreId, string agentId, string skipCount, string maxCount);

        /// <summary>
        /// Gets count of replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.
        /// </summary>
        [WebGet(UriTemplate = "cores/{coreId}/agents/{agentid}/recoveryPointsCount")]
        [Description("Gets count of replicated recovery points on a remote slave core for the specific agent.  This won't work with a master core.")]
        [FaultContract(typeof(ServerError))]
        Int32 GetCountRemoteAgentsRecoveryPoints(string coreId, string agentId);

        /// <summary>
        /// Instructs this core to send a replication request to a remote core.  Replication will start once the remote core approves the request. Returns slave core Id.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/pairing/request", Method = "POST")]
        [Description("Instructs this core to send a replication request to a remote core.  Replication will start once the remote core approves the request. Returns slave core Id.")]
        [FaultContract(typeof(ServerError))]
        Guid RequestPairing(RemoteCoreReplicationPairingRequest descriptor);

        /// <summary>
        /// Add agents to existing pairing by request.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{coreId}/agents/request", Method = "POST")]
        [Description("Add agents to existing pairing by request.")]
        [FaultContract(typeof(ServerError))]
        Guid AddAgentsByRequest(string coreId, AddAgentsRequest addAgentsRequest);

        /// <summary>
        /// Instructs this core to send a replication demand to a remote core.  This operation will require admin credentials on the remote core, but if successful will take effect right away. Returns slave core Id.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/pairing/demand", Method = "POST")]
        [Description("Instructs this core to send a replication demand to a remote core.  This operation will require admin credentials on the remote core, but if successful will take effect right away. Returns slave core Id.")]
        [FaultContract(typeof(ServerError))]
        Guid DemandPairing(RemoteCoreReplicationPairingDemand descriptor);

        /// <summary>
        /// Add agents to existing pairing by demand.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{coreId}/agents/demand", Method = "POST")]
        [Description("Add agents to existing pairing by demand.")]
        [FaultContract(typeof(ServerError))]
        Guid AddAgentsByDemand(string coreId, AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// Delete pairing between master and slave cores.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{coreId}/pairing?deleteRecoveryPoints={deleteRecoveryPoints}", Method = "DELETE")]
        [Description("Delete pairing between master and slave cores.")]
        [FaultContract(typeof(ServerError))]
        void DeletePairing(string coreId, string deleteRecoveryPoints);

        /// <summary>
        /// Delete remote slave core from replication.
        /// </summary>
        [WebInvoke(UriTemplate = "slaves/{coreId}", Method = "DELETE")]
        [Description("Delete remote slave core from replication.")]
        [FaultContract(typeof(ServerError))]
        void DeleteSlaveCore(string coreId);

        /// <summary>
        /// Delete remote master core from replication.
        /// </summary>
        [WebInvoke(UriTemplate = "masters/{coreId}?deleteRecoveryPoints={deleteRecoveryPoints}", Method = "DELETE")]
        [Description("Delete remote master core from replication.")]
        [FaultContract(typeof(ServerError))]
        void DeleteMasterCore(string coreId, string deleteRecoveryPoints);

        /// <summary>
        /// Gets a list of all pending replication pairing requests received by this core from remote master cores
        /// </summary>
        [WebGet(UriTemplate = "requests/pending")]
        [Description("Gets a list of all pending replication pairing requests received by this core from remote master cores")]
        [FaultContract(typeof(ServerError))]
        PendingReplicationPairingRequestCollection GetPendingPairingRequests();

        /// <summary>
        /// Gets a the pending request for a specific request ID
        /// </summary>
        [WebGet(UriTemplate = "requests/pairing/pending/{requestId}")]
        [Description("Gets a the pending request for a specific request ID")]
        [FaultContract(typeof(ServerError))]
        PendingReplicationPairingRequest GetPendingPairingRequest(string requestId);

        /// <summary>
        /// Responds to a pending replication requests
        /// </summary>
        [WebInvoke(UriTemplate = "requests/pairing/{requestId}", Method = "POST")]
        [Description("Responds to a pending replication requests")]
        [FaultContract(typeof(ServerError))]
        void RespondToPairingRequest(string requestId, PendingReplicationPairingResponse response);

        /// <summary>
        /// Responds to a pending agents from replication requests.
        /// </summary>
        [WebInvoke(UriTemplate = "requests/pairing/{requestId}/agents", Method = "POST")]
        [Description("Responds to a pending agents from replication requests.")]
        [FaultContract(typeof(ServerError))]
        void RespondToAddAgentsByRequest(string requestId, PendingReplicationAgents response);

        /// <summary>
        /// Deletes a pending replication request without responding to it
        /// </summary>
        [WebInvoke(UriTemplate = "requests/{requestId}", Method = "DELETE")]
        [Description("Deletes a pending replication request without responding to it")]
        [FaultContract(typeof(ServerError))]
        void IgnorePairingRequest(string requestId);

        /// <summary>
        /// Delete agent from replication relationship from slave's side only. Actual replicated and protected agent on master and slave cores stay available.
        /// </summary>
        [WebInvoke(UriTemplate = "masters/{coreId}/replicatedagents/{agentId}/?deleteRecoveryPoints={deleteRecoveryPoints}", Method = "DELETE")]
        [Description("Delete agent from replication relationship from slave's side only. Actual replicated and protected agent on master and slave cores stay available.")]
        [FaultContract(typeof(ServerError))]
        void DeleteAgentFromMaster(string coreId, string agentId, string deleteRecoveryPoints);

        /// <summary>
        /// Delete agent from replication relationship from master's side only. Actual replicated and protected agent on master and slave cores stay available.
        /// </summary>
        [WebInvoke(UriTemplate = "slaves/{coreId}/replicatedagents/{agentId}", Method = "DELETE")]
        [Description("Delete agent from replication relationship from master's side only. Actual replicated and protected agent on master and slave cores stay available.")]
        [FaultContract(typeof(ServerError))]
        void DeleteAgentFromSlave(string coreId, string agentId);

        /// <summary>
        /// Set replication settings into an agent with given ID.
        /// </summary>
        [WebInvoke(UriTemplate = "agents/{agentId}", Method = "PUT")]
        [Description("Set replication settings into an agent with given ID.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentReplicationSettings(string agentId, AgentReplicationSettings replicationSettings);

        /// <summary>
        /// Get replication settings for agent with given ID.
        /// </summary>
        [WebGet(UriTemplate = "agents/{agentId}")]
        [Description("Get replication settings for agent with given ID.")]
        [FaultContract(typeof(ServerError))]
        AgentReplicationSettings GetAgentReplicationSettings(string agentId);

        /// <summary>
        /// Pauses replication for agent
        /// </summary>
        [WebInvoke(UriTemplate = "slaves/{slaveCoreId}/agents/{agentId}/pauseConfiguration", Method = "POST")]
        [Description("Pauses replication for agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentReplicationPauseConfiguration(string slaveCoreId, string agentId, ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Pauses replication for agent
        /// </summary>
        [WebInvoke(UriTemplate = "slaves/agents/{agentId}/pauseConfiguration", Method = "POST")]
        [Description("Pauses replication for agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentReplicationPauseConfigurationForSlaveCores(string agentId, ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Pauses replication for agent
        /// </summary>
        [WebInvoke(UriTemplate = "masters/{masterCoreId}/agents/{agentId}/pauseConfiguration", Method = "POST")]
        [Description("Pauses replication for agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentReplicationPauseConfigurationForMasterCores(string masterCoreId, string agentId, ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Gets replication configuration.
        /// </summary>
        [WebGet(UriTemplate = "config")]
        [Description("Gets replication configuration.")]
        [FaultContract(typeof(ServerError))]
        ReplicationServiceConfiguration GetReplicationConfiguration();

        /// <summary>
        /// Sets replication configuration.
        /// </summary>
        [WebInvoke(UriTemplate = "config", Method = "PUT")]
        [Description("Sets replication configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetReplicationConfiguration(ReplicationServiceConfiguration replicationConfiguration);

        /// <summary>
        /// Force replication for agents.
        /// </summary>
        [WebInvoke(UriTemplate = "force", Method = "PUT")]
        [Description("Force replication for agents.")]
        [FaultContract(typeof(ServerError))]
        void ForceReplication(ForceReplicationRequest forceReplicationRequest);

        /// <summary>
        /// Converts failover agent to replicated agent.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{coreId}/agents/{agentId}/failback?ignoreRunningReplicationJobs={ignoreReplication}", Method = "POST")]
        [Description("Converts failover agent to replicated agent.")]
        [FaultContract(typeof(ServerError))]
        void SwitchReplicatedAgentToFailover(string coreId, string agentId, string ignoreReplication);

        /// <summary>
        /// Converts replicated agent to failover.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/{coreId}/agents/{agentId}/failover", Method = "POST")]
        [Description("Converts replicated agent to failover.")]
        [FaultContract(typeof(ServerError))]
        void SwitchFailoverAgentToReplicated(string coreId, string agentId);

        /// <summary>
        /// Verifies whether agents can be safely replicated by demand
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/agents/demand/verify", Method = "POST")]
        [Description("Verifies whether agents can be safely replicated by demand")]
        [FaultContract(typeof(ServerError))]
        void VerifyAddAgentsByDemand(AddAgentsVerificationByDemand verificationRequest);

        /// <summary>
        /// Verifies whether agents can be safely replicated by request
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/agents/request/verify", Method = "POST")]
        [Description("Verifies whether agents can be safely replicated by request")]
        [FaultContract(typeof(ServerError))]
        void VerifyAddAgentsByRequest(AddAgentsVerificationByRequest verificationRequest);

        /// <summary>
        /// Verifies whether agents can be safely replicated by demand
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/{coreId}/agents/demand/verify", Method = "POST")]
        [Description("Verifies whether agents can be safely replicated by demand")]
        [FaultContract(typeof(ServerError))]
        void VerifyAddAgentsByDemandForExistingCore(string coreId, AddAgentsVerificationByDemand verificationRequest);

        /// <summary>
        /// Verifies whether agents can be safely replicated by request
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/{coreId}/agents/request/verify", Method = "POST")]
        [Description("Verifies whether agents can be safely replicated by request")]
        [FaultContract(typeof(ServerError))]
        void VerifyAddAgentsByRequestForExistingCore(string coreId, AddAgentsVerificationByRequest verificationRequest);

        /// <summary>
        /// Request force replication
        /// </summary>
        [WebInvoke(UriTemplate = "requestForceReplication", Method = "PUT")]
        [Description("Request force replication")]
        [FaultContract(typeof(ServerError))]
        void RequestForceReplication(ForceReplicationRequest forceReplicationRequest);

        /// <summary>
        /// Gets the repositories on a remote core for agents.
        /// </summary>
        [WebGet(UriTemplate = "cores/slaves/{slaveCoreId}/agentRepositoryRelationships")]
        [Description("Gets the repositories on a remote core for agents.")]
        [FaultContract(typeof(ServerError))]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(string slaveCoreId);

        /// <summary>
        /// Gets the repositories on a remote core for agents. Admin credentials on the remote core are required.
        /// </summary>
        [WebInvoke(UriTemplate = "cores/slave/agentRepositoryRelationships", Method = "PUT")]
        [Description("Gets the repositories on a remote core for agents. Admin credentials on the remote core are required.")]
        [FaultContract(typeof(ServerError))]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsBySlaveDescriptor(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Returns a remote core summary information without actually establishing pairing
        /// </summary>
        [WebInvoke(UriTemplate = "cores/noPairingSummaryInfo", Method = "POST")]
        [Description("Returns a remote core summary information without actually establishing pairing")]
        [FaultContract(typeof(ServerError))]
        RemoteCoreSummaryInfo GetRemoteCoreSummaryInfoWithoutPairing(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Starts cloud replication job for specified agent
        /// </summary>
        [WebGet(UriTemplate = "cloud/{agentId}")]
        [Description("Starts cloud replication job for specified agent")]
        [FaultContract(typeof(ServerError))]
        void StartCloudReplication(string agentId);
    }
}
