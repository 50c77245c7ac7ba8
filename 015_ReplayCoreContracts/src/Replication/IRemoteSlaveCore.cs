/*
 * Models a remote slave core that this core replicates to. It holds the slave's Uri, reachability,
 * configuration and replicated agents, and reads info and pairing status through a cache. The
 * forceRefresh flags skip that cache, and ChangeCacheLifetime tunes it. It supplies the
 * ICoreReplicationClient that its agents' session methods take.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Replication.Status;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using Replay.Core.Contracts.RecoveryPoints;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    public interface IRemoteSlaveCore : IRemoteCore
    {
        /// <summary>
        /// Settable, unlike the other state here, so callers can record reachability from outside.
        /// </summary>
        bool IsReachable { get; set; }

        Uri Uri { get; }

        IEnumerable<IRemoteReplicatedSlaveAgent> ReplicatedAgents { get; }

        RemoteSlaveCoreConfiguration RemoteSlaveCoreConfiguration { get; }

        RemoteSlaveCoreInfo GetInfo(bool forceRefresh);

        ReplicationCoreSummaryInfo GetSummaryInfo();

        /// <summary>
        /// The forceRefresh flag makes the call fetch the pairing status instead of reading the
        /// cached value.
        /// </summary>
        ReplicationPairingStatus GetPairingStatus(bool forceRefresh);

        void DeletePairing(bool deleteRecoveryPoints);

        /// <summary>
        /// Replaces the cacheLifetime given to IRemoteSlaveCoreFactory.Create.
        /// </summary>
        void ChangeCacheLifetime(TimeSpan newCacheLifetime);

        IRemoteReplicatedSlaveAgent FindReplicatedAgentById(Guid agentId);

        
        IRemoteReplicatedSlaveAgent FindReplicatedAgentByIdWithVerify(Guid agentId);

        /// <summary>
        /// Records a pairing demand or request against a Uri and the remote's summary info.
        /// </summary>
        void SetPairingDemand(Uri uri, RemoteCoreSummaryInfo coreSummaryInfo);

        void SetPairingRequest(Uri uri, RemoteCoreSummaryInfo coreSummaryInfo);

        RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo();

        void UpdateSettings(UpdateCoreSettingsRequest coreRequest);


        ReplicationPolicy GetReplicationPolicy();

        void SetReplicationPolicy(ReplicationPolicy policy);

        /// <summary>
        /// Returns the client that IRemoteReplicatedSlaveAgent's session methods take as their
        /// first argument.
        /// </summary>
        ICoreReplicationClient GetCoreReplicationClient();

        void DeleteAgent(Guid agentId);

        void Delete();

        /// <summary>
        /// Returns a Guid, where the matching ICoreReplicationClient methods return nothing.
        /// </summary>
        Guid AddAgentsByRequest(AddAgentsRequest addAgentsRequest);

        Guid AddAgentsByDemand(AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// With useCachedStatus true, a cached answer may be returned instead of checking again.
        /// </summary>
        bool IsReplicationAvailable(bool useCachedStatus);

        MasterCorePairingStatus GetMasterCorePairingStatus();
    }
}
