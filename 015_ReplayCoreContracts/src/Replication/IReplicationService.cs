using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.Repositories;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// The suppression covers members this interface declares for implementers even where no caller
    /// in this assembly uses them through the interface; removing a member that looks unused can
    /// still break an implementation or a remote caller. The service is both configurable through
    /// ReplicationServiceConfiguration and backupable, so it inherits the members of
    /// IConfigurableService and IBackupableService, and any implementation must satisfy those as
    /// well as the replication members below.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMemberInSuper.Global")]
    public interface IReplicationService : IConfigurableService<ReplicationServiceConfiguration>, IBackupableService
    {
        event EventHandler<RemoteAgentReplicationEventArgs> ReplicateAgent;

        /// <summary>
        /// Processes request from remote slave core for adding agents to existing replication engines.
        /// </summary>
        /// <remarks>All remote agents specified in the request will be processed regardless whether or not repositories for remote replicated agents might be missing.
        /// Adding agents by demand does not require any authorization on Master core side to do it.</remarks>
        Guid AddAgentsByDemand(Guid coreId, AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// Processes request from remote slave core for adding agents to existing replication engines.
        /// </summary>
        /// <remarks>Master core can refine the request discarding some agents and repositories.</remarks>
        Guid AddAgentsByRequest(Guid coreId, AddAgentsRequest addAgentsRequest);

        /// <summary>
        /// List of avaible master cores for demaned pairing on remote slave core.
        /// </summary>
        RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Gets core Id of a remote Core by given URL.
        /// </summary>
        /// <param name="hostUri">Remote core URI with embedded port.</param>
        Guid GetCoreIdByUrl(Uri hostUri);

        /// <summary>
        /// Gets core Id of a remote Core by given URI
        /// </summary>
        Guid GetCoreIdByDescriptor(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Gets core available for incoming replication from specified remote core.
        /// </summary>
        /// <param name="coreInfo">Core summary information.</param>
        RepositoryInfoCollection GetAvailableRepositories(RemoteCoreSummaryInfo coreInfo);

        /// <summary>
        /// DEPRECATED: Use GetAvailableRepositories(RemoteCoreSummaryInfo coreInfo).
        /// Gets repository available for incoming replication on local core.
        /// </summary>
        /// <remarks>There could be a problem (deed lock) if this method being used remotely during remote pairing.</remarks>
        RepositoryInfoCollection GetAvailableRepositories();

        /// <summary>
        /// Gets repository available for incoming replication from specified remote core.
        /// </summary>
        /// <param name="coreInfo">Core summary information.</param>
        RepositorySummaryInfoCollection GetAvailableRepositoriesSummaries(RemoteCoreSummaryInfo coreInfo);

        /// <summary>
        /// Gets repository available for incoming replication on local core. 
        /// </summary>
        /// <remarks>There could be a problem (deed lock) if this method being used remotely during remote pairing.</remarks>
        RepositorySummaryInfoCollection GetAvailableRepositoriesSummaries();

        /// <summary>
        /// Gets the repositories on a remote core
        /// </summary>
        /// <remarks>Admin credentials are required.</remarks>
        RepositoryInfoCollection GetRemoteCoreRepositories(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Gets the repositories on a remote core for demand replication pairing
        /// </summary>
        /// <remarks>Uses certificate demanded and wihtout authorization.</remarks>
        RepositoryInfoCollection GetRemoteCoreRepositoriesForDemand(Uri hostUri);

        /// <summary>
        /// Sends a replication pairing request to a remote core.  Replication will start once the remote core approves the request.
        /// </summary>
        Guid SendPairingRequest(Uri hostUri, ReplicationPairingRequest pairingRequest);

        /// <summary>
        /// Handles a replication pairing request to a remote core.  Replication will start once the local core approves the request.
        /// </summary>
        RemoteCoreSummaryInfo HandlePairingRequest(ReplicationPairingRequest pairingRequest);

        /// <summary>
        /// Sends a replication pairing demand to a remote core.  Replication will start immediately if successful and pending replication policies were allowed
        /// </summary>
        Guid SendPairingDemand(RemoteCoreDescriptor descriptor, ReplicationPairingDemand pairingDemand);

        /// <summary>
        /// Handles a replication pairing request to a remote core.  Replication will start once the local core approves the request.
        /// </summary>
        RemoteCoreSummaryInfo HandlePairingDemand(ReplicationPairingDemand pairingDemand);

        /// <summary>
        /// Deletes pending replication request and does not respond to it.
        /// </summary>
        /// <param name="requestId">The ID of a pending request to delete</param>
        void IgnorePairingRequest(Guid requestId);

        /// <summary>
        /// Responds to a pending replication request.
        /// </summary>
        /// <param name="requestId">The ID of a pending request to delete</param>
        /// <param name="response">The corresponding response</param>
        void RespondToPairingRequest(Guid requestId, PendingReplicationPairingResponse response);

        /// <summary>
        /// Deletes a pairing (both ends of the pairing)
        /// </summary>
        void DeletePairing(IRemoteSlaveCore slaveCore, bool deleteRecoveryPoints);

        /// <summary>
        /// Deletes remote slave core and all replicated agenst (both sides).
        /// </summary>
        void DeleteSlaveCore(IRemoteSlaveCore slaveCore);

        /// <summary>
        /// Deletes remote master core and all protected agents (both sides).
        /// </summary>
        void DeleteMasterCore(IRemoteMasterCore masterCore, bool deleteRecoveryPoints, bool deletePermanently);

        /// <summary>
        /// Adds a manual ad-hoc job for replicating a specific replicated agent.
        /// </summary>
        /// <param name="slaveAgent">Replicated agent.</param>
        /// <param name="isForced">One time force replication. Will record the next protection point even if it's idle.</param>
        /// <param name="forceFixOrphans">Perform in-line Fix Orphans before replication.</param>
        /// <param name="forcedVolumeImageIds">Volume Id-s to force replicate. Null or empty will force replicate all volumes.</param>
        void AddAgentToReplicationQueue(IRemoteReplicatedSlaveAgent slaveAgent, bool isForced, bool forceFixOrphans, IEnumerable<string> forcedVolumeImageIds);

        /// <summary>
        /// Sets replication pause configuration for specific replicated agents on a slave core if you have one
        /// </summary>
        void SetAgentReplicationPauseConfiguration(Guid slaveCoreId, Guid agentId, ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Sets replication pause configuration for specific replicated agents by master core
        /// </summary>
        void SetAgentReplicationPauseConfigurationForMasterCores(Guid masterCoreId, Guid agentId, ReplicationPauseConfiguration pauseConfiguration);

        /// <summary>
        /// Invokes force replication manually to replicate to a slave or master core (bypassing policy enforcement).
        /// </summary>
        /// <param name="forceReplicationRequest">The force replication request</param>
        void ForceReplication(ForceReplicationRequest forceReplicationRequest);

        /// <summary>
        /// Verifies whether you can pair with specific core.
        /// </summary>
        /// <param name="coreInfo">Core summary information.</param>
        /// <remarks>Throws exception on local side otherwise.</remarks>
        RemoteCoreSummaryInfo VerifyCorePairingAbility(RemoteCoreSummaryInfo coreInfo);

        /// <summary>
        /// Verifies whether you can pair with specific core.
        /// </summary>
        /// <param name="hostUri">Core URI.</param>
        /// <param name="credentials">Credentials to connect with remote server.</param>
        /// <remarks>Throws exception on local side otherwise.</remarks>
        Guid VerifyCorePairingAbilityByDemand(Uri hostUri, BaseCredentials credentials);

        /// <summary>
        /// Verifies whether you can pair with specific core.
        /// </summary>
        /// <param name="hostUri">Core URI.</param>
        /// <remarks>Throws exception on local side otherwise.</remarks>
        Guid VerifyCorePairingAbilityByRequest(Uri hostUri);

        /// <summary>
        /// Handle verification replication job for master core when adding agents by demand
        /// </summary>
        void HandleVerifyAddAgentsByDemand(AddAgentsDemand addAgentsDemand);
        
        /// <summary>
        /// Handle verification replication job for master core when adding agents by request
        /// </summary>
        void HandleVerifyAddAgentsByRequest(AddAgentsRequest addAgentsRequest);

        /// <summary>
        /// Verify the possibility to add agents by demand (any agent for slave core described by descriptor with credentials from configuration).
        /// Throws excepiton on master core if something is wrong.
        /// </summary>
        void VerifyAddAgentsByDemand(ICoreReplicationClient coreReplicationClient, AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// Verify the possibility to add agents by request (need MasterCore credentials).
        /// Throws excepiton on master core if something is wrong.
        /// </summary>
        void VerifyAddAgentsByRequest(ICoreReplicationClient coreReplicationClient, AddAgentsRequest addAgentsRequest);

        /// <summary>
        /// Verifies whether you can replicate from specific master core.
        /// </summary>
        /// <param name="masterCoreInfo">Core summary information.</param>
        /// <remarks>Throws exception on local side otherwise.</remarks>
        void VerifyMasterCoreReplicationAbility(RemoteCoreSummaryInfo masterCoreInfo);

        /// <summary>
        /// Verifies whether you can replicate to specific slave core.
        /// </summary>
        /// <param name="slaveCoreInfo">Core summary information.</param>
        /// <remarks>Throws exception on local side otherwise.</remarks>
        void VerifySlaveCoreReplicationAbility(RemoteCoreSummaryInfo slaveCoreInfo);

        /// <summary>
        /// Gets the repositories on a remote core for agents.
        /// </summary>
        /// <param name="hostUri">The URI for the remote core.</param>
        /// <returns>Collection of repository and agents relationship</returns>
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(Uri hostUri);

        /// <summary>
        /// Gets the repositories on a remote core for agents.
        /// </summary>
        /// <param name="descriptor">Core description with credentials to connect.</param>
        /// <returns>Collection of repository and agents relationship</returns>
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Return a remote core summary information without actually establishing pairing
        /// </summary>
        /// <param name="descriptor">Core description with credentials to connect.</param>
        /// <returns>Remote core info</returns>
        RemoteCoreSummaryInfo GetRemoteCoreSummaryInfoWithoutPairing(RemoteCoreDescriptor descriptor);

        /// <summary>
        /// Returns summary information about core itself
        /// </summary>
        /// <returns>Current core info</returns>
        RemoteCoreSummaryInfo GetCoreSummaryInfo();
    }
}
