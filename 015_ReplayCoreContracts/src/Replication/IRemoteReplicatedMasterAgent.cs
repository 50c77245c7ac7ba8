/*
 * Models one agent replicated from a remote master core, on the side that receives data. It serves
 * the calls ICoreReplicationClient makes, minus the agent id, since each object is already bound
 * to one agent. Where the client passes an IBitmap, this side mostly takes a Stream. Several void
 * methods, such as NegotiateMissingRecords and GetTransferredBlocksForParticularVolumeImage, take
 * a second stream through which any result must leave.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;
    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Replication.Status;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using System.Collections.Generic;
    using Replay.Common.Containers.Contracts.Collections;
    using System.IO;
    using Replay.Core.Contracts.Replication.Jobs;
    using Replay.Core.Contracts.O3E.Phantom;

    public interface IRemoteReplicatedMasterAgent : IRemoteAgent
    {
        /// <summary>
        /// Unlike IRemoteCore's EventHandler event, this one is a bare Action with no sender or
        /// arguments.
        /// </summary>
        event Action ConfigurationChanged;

        IRemoteMasterCore RemoteMasterCore { get; }

        bool IsRunningReplication { get; }

        Guid RepositoryId { get; }

        void UpdateJobInfo(BackgroundJobInfo jobInfo);

        RemoteCoreAgentInfo GetInfo();

        RemoteCoreAgentInfoSummary GetInfoSummary();

        /// <summary>
        /// Takes the same MasterCorePairingStatus as IRemoteMasterCore.SyncPairingStatus but
        /// returns agent info instead of a pairing status.
        /// </summary>
        RemoteCoreAgentInfo SyncInfo(MasterCorePairingStatus pairingInfo);

        void RequestForceReplication(bool forceFixOrphans);

        void UpdatePairingState(ReplicationPairingState newState);

        /// <summary>
        /// Two metadata update entry points: a collection without a job id, or a sequence with one.
        /// HandleGetMetadataUpdateProgress and HandleCancelMetadataUpdate have the same shapes as
        /// IRemoteMetadataUpdater's Status and Cancel.
        /// </summary>
        void HandleStartMetadataUpdate(ICollection<ReplicatedVolumeImageMetadataInfo> replicatedVolumeImageMetadata, RemoteReplicatedAgentInfo agentInfo);

        void HandleStartMetadataUpdateJob(IEnumerable<ReplicatedVolumeImageMetadataInfo> replicatedVolumeImageMetadata, RemoteReplicatedAgentInfo agentInfo, Guid jobId);

        void HandleStartTransferJob(Guid jobId);

        BackgroundJobInfo HandleGetMetadataUpdateProgress();

        void HandleCancelMetadataUpdate();

        RecoveryPointSummaryInfoCollection GetRecoveryPoints();

        SummaryReplicatedVolumeImageInfoCollection GetBasicReplicatedVolumeImagesInfo();

        SummaryReplicatedVolumeImageInfoCollection GetOrphanedReplicatedVolumeImagesInfo();

        RecoveryPointInfo GetRecoveryPointDetails(string recoveryPointId);

        void Delete(bool deleteRecoveryPoints);

        void UpdateAgentInfo(RemoteReplicatedAgentInfo agentInfo);

        /// <summary>
        /// Takes two streams named for the master's records and the slave's missing records. With a
        /// void return, any answer can only leave through the stream arguments.
        /// </summary>
        void NegotiateMissingRecords(Guid jobId, Guid sessionId, Stream recordsOnMaster, Stream missingRecordsOnSlave);

        /// <summary>
        /// Receives the raw records as a Stream, whereas
        /// ICoreReplicationClient.TransferMissingRecords sends a Stream with a limiter and a
        /// cancellation token.
        /// </summary>
        void TransferMissingRecords(Guid jobId, Guid sessionId, Stream missingRawRecords);

        Guid StartNewVolumeImageReplicationSession(StartVolumeImageReplicationSessionRequest request);

        Guid StartNewO3EDirectVolumeImageReplicationSession(StartO3EDirectVolumeImageReplicationSessionRequest request);


        /// <summary>
        /// Same ending forms as on the client: a single End call, or StartEnding followed by
        /// PokeVolumeImageCommittingProcess polls, all keyed by jobId and sessionId.
        /// </summary>
        void EndVolumeImageReplicationSession(Guid jobId, Guid sessionId, bool commit);

        void StartEndingVolumeImageReplicationSession(Guid jobId, Guid sessionId, bool commit);

        bool PokeVolumeImageCommittingProcess(Guid jobId, Guid sessionId);

        /// <summary>
        /// Paging pair: the count bounds skipCount, and maxCount caps the page size.
        /// </summary>
        RecoveryPointSummaryInfoCollection SelectRangeRecoveryPoints(int skipCount, int maxCount);

        int RecoveryPointsCount();

        bool IsReplicationAvailable();

        void VerifyReplicationAbility();


        Guid StartRemoteReplicationJob(RemoteReplicationJobRequest request);
        
        BackgroundJobInfo SyncRemoteReplicationJob(RemoteSyncReplicationJobRequest requestSync);

        /// <summary>
        /// This side writes its answer into the blocks stream, while ICoreReplicationClient's
        /// method of the same name returns an IBitmap.
        /// </summary>
        void GetTransferredBlocksForParticularVolumeImage(Guid volumeDriverId, uint epoch, Stream blocks);
        
        /// <summary>
        /// Follows the request and response stream pattern of NegotiateMissingRecords, for the O3E
        /// direct path.
        /// </summary>
        void O3EDirectNegotiateData(Guid jobId, Guid sessionId, Stream requestFromMaster, Stream responseFromSlave);

        /// <summary>
        /// The bitmap arrives as a Stream here, while SendSnapshotIndividualBitmap on the client
        /// passes an IBitmap.
        /// </summary>
        void SetSnapshotIndividualBitmap(Guid jobId, Guid sessionId, Stream bitmap);

        void SetSnapshotFileScid(Guid jobId, Guid sessionId, UInt64 scid);

        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo(Guid jobId, Guid sessionId);

        O3ERemoteConnectionDescription GetRepositoryConnectionDescription(Guid jobId, Guid sessionId);

        Guid StartNewRecoveryPointMetadataReplicationSession(StartRecoveryPointMetadataReplicationSessionRequest request);

        /// <summary>
        /// Takes a parentSessionId besides the session being ended, matching the client's signature
        /// without the agent id.
        /// </summary>
        void EndRecoveryPointMetadataReplicationSession(Guid jobId, Guid sessionId, Guid parentSessionId, bool commit);
    }
}
