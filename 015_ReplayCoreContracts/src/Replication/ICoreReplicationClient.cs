/*
 * Client-side contract for one remote core reached at Uri. It covers pairing by request or by
 * demand, adding and verifying agents, and browsing remote repositories and recovery points. It
 * also drives replication sessions for volume images, for the O3E direct path and for recovery
 * point metadata. A StartNew call returns a Guid session id; later calls for that session pass it
 * together with the agent id and the job id, and an End call closes it.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Repositories;
    using Replay.Common.Contracts.Metadata;
    using System;
    using System.Collections.Generic;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.Replication.SeedDrive;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using System.IO;
    using System.Threading;
    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Core.Contracts.Exchange;
    using Replay.Common.Contracts.Metadata.Exchange;
    using Replay.Common.Contracts.FileTransferring;
    using Replay.ServiceHost.Contracts.Services;
    using Replay.Core.Contracts.Replication.Jobs;
    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.O3E.Phantom;

    public interface ICoreReplicationClient
    {
        /// <summary>
        /// The factory's Create overloads take this address as input.
        /// </summary>
        Uri Uri { get; }

        /// <summary>
        /// Request and demand are parallel pairing paths. Each has its own add-agents, verify and
        /// repository calls below, which take the matching request or demand type.
        /// </summary>
        RemoteCoreSummaryInfo RequestPairing(ReplicationPairingRequest pairingRequest);

        void AddAgentsByRequest(AddAgentsRequest addAgentsRequest);

        RemoteCoreSummaryInfo DemandPairing(ReplicationPairingDemand pairingDemand);

        void AddAgentsByDemand(AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// Sends a MasterCorePairingStatus and gets a ReplicationPairingStatus back.
        /// IRemoteMasterCore.SyncPairingStatus has the same parameter and return types.
        /// </summary>
        ReplicationPairingStatus SyncPairingStatus(MasterCorePairingStatus info);

        /// <summary>
        /// Neither id lookup takes an argument, so the remote core's id comes only from the state
        /// this client already holds.
        /// </summary>
        Guid GetCoreIdByDescriptor();

        Guid GetCoreIdByUrl();

        RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand();

        RepositoryInfoCollection GetRemoteCoreRepositories(RemoteCoreSummaryInfo coreInfo);

        RepositoryInfoCollection GetRemoteCoreRepositoriesForDemand();

        RecoveryPointSummaryInfoCollection GetAgentRecoveryPoints(Guid agentId);

        IEnumerable<SummaryReplicatedVolumeImageInfo> GetBasicReplicatedVolumeImagesInfo54X(Guid agentId);

        IEnumerable<SummaryReplicatedVolumeImageInfo> GetOrphanedReplicatedVolumeImagesInfo54X(Guid agentId);

        void DeleteAgent(Guid agentId);

        ReplicatedAgentInfo GetAgentInfo(Guid agentId);

        void DeletePairing(bool deleteRecoveryPoints);

        void StartMetadataUpdate(Guid agentId, StartMetadataUpdateRequest request);

        ConsumedSeedDrivesCollection GetConsumedSeedDrives(Guid agentId);

        void StartVolumeImagesTransfer(Guid agentId, Guid jobId);

        /// <summary>
        /// The Guid returned here is the session id that TransferMissingRecords,
        /// GetVolumeImageTransferredBlocks and the End methods take.
        /// </summary>
        Guid StartNewVolumeImageReplicationSession(StartVolumeImageReplicationSessionRequest request);

        Guid StartNewO3EDirectVolumeImageReplicationSession(StartO3EDirectVolumeImageReplicationSessionRequest request);

        /// <summary>
        /// The payload is a caller-supplied Stream. The ISpeedLimiter and the CancellationToken let
        /// the caller throttle one long upload or stop it partway through.
        /// </summary>
        void TransferMissingRecords(Guid agentId, Guid jobId, Guid sessionId, Stream data, ISpeedLimiter speedLimiter, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the blocks the remote has recorded, either for an open session or, in the next
        /// method, for one volume image chosen by volumeDriverId and epoch.
        /// </summary>
        IBitmap GetVolumeImageTransferredBlocks(Guid sessionId);

        IBitmap GetTransferredBlocksForParticularVolumeImage(Guid agentId, Guid volumeDriverId, uint epoch);

        /// <summary>
        /// Ends a session in one call. StartEndingVolumeImageReplicationSession only begins the
        /// ending, and PokeVolumeImageCommittingProcess, keyed by the same three ids, returns a
        /// bool on each poll. The commit flag goes to both ending forms.
        /// </summary>
        void EndVolumeImageReplicationSession(Guid agentId, Guid jobId, Guid sessionId, bool commit);

        void StartEndingVolumeImageReplicationSession(Guid agentId, Guid jobId, Guid sessionId, bool commit);

        bool PokeVolumeImageCommittingProcess(Guid agentId, Guid jobId, Guid sessionId);

        RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo();

        ExchangeServerVersions GetExchangeVersions();

        FileInformation GetFileInfoForExchangeDll(string fileName, ExchangeServerVersion exchangeServerVersion);

        /// <summary>
        /// Used together with SelectRangeAgentRecoveryPoints, the count lets a caller page through
        /// the list. For example, skipCount 20 with maxCount 10 asks for positions 21 to 30.
        /// </summary>
        int GetAgentRecoveryPointsCount(Guid agentId);

        RecoveryPointSummaryInfoCollection SelectRangeAgentRecoveryPoints(Guid agentId, int skipCount, int maxCount);

        /// <summary>
        /// The free space comes back as an unsigned 64-bit value, so comparing it with a signed
        /// size needs an explicit conversion.
        /// </summary>
        UInt64 GetRepositoryFreeSpaceForAgent(Guid agentId);

        void VerifyReplicationAbility(Guid agentId);

        RemoteCoreSummaryInfo VerifyCorePairingAbilityByRequest(RemoteCoreSummaryInfo coreInfo);

        RemoteCoreSummaryInfo VerifyCorePairingAbilityByDemand(RemoteCoreSummaryInfo coreInfo);

        /// <summary>
        /// Starting returns a job Guid. Syncing returns the job's state as a BackgroundJobInfo.
        /// </summary>
        Guid StartRemoteReplicationJob(RemoteReplicationJobRequest remoteReplicationJobRequest);
        
        BackgroundJobInfo SyncRemoteReplicationJob(RemoteSyncReplicationJobRequest requestSync);

        void VerifyAddAgentsByDemand(AddAgentsDemand addAgentsDemand);

        void VerifyAddAgentsByRequest(AddAgentsRequest addAgentsRequest);


        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(RemoteCoreSummaryInfo coreInfo);

        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemand(RemoteCoreSummaryInfo coreInfo);
        
        /// <summary>
        /// These four O3E direct calls are keyed by the same agentId, jobId and sessionId triple as
        /// the other session calls.
        /// </summary>
        O3ERemoteConnectionDescription GetRemoteAgentRepositoryConnectionDescription(Guid agentId, Guid jobId, Guid sessionId);

        void SendSnapshotIndividualBitmap(Guid agentId, Guid jobId, Guid sessionId, IBitmap individualBitmap, CancellationToken cancellationToken);

        void SendRemoteSnapshotFileScid(Guid agentId, Guid jobId, Guid sessionId, UInt64 scid);

        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo(Guid agentId, Guid jobId, Guid sessionId);

        RemoteCoreSummaryInfo GetCoreSummaryInfo();

        Guid StartNewRecoveryPointMetadataReplicationSession(StartRecoveryPointMetadataReplicationSessionRequest request);

        /// <summary>
        /// Takes a parentSessionId besides its own sessionId, which ties the metadata session to
        /// another session.
        /// </summary>
        void EndRecoveryPointMetadataReplicationSession(Guid agentId, Guid jobId, Guid sessionId, Guid parentSessionId, bool commit);
    }
}
