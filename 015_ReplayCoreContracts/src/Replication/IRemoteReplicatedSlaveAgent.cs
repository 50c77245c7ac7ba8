/*
 * Models one agent that this core sends to a remote slave core. It keeps pause and availability
 * state, queues replication runs and drives each session through ICoreReplicationClient. Most
 * session methods take the client as an argument, so the caller decides which connection a session
 * uses; IRemoteSlaveCore.GetCoreReplicationClient supplies one. Availability comes either from a
 * cache or from a fresh check, matching the forceRefresh and cache-lifetime options on
 * IRemoteSlaveCore.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.Replication.Jobs;
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Replication.Status;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using Replay.Common.Containers.Contracts.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.IO;
    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.O3E.Phantom;

    /// <remarks>NOTE TO IMPLEMENTERS: To support code gen until inheritance/footnotes are supported, consider deriving from <see cref="RemoteReplicatedSlaveAgent"/> </remarks>
    public interface IRemoteReplicatedSlaveAgent : IRemoteAgent
    {
        IRemoteSlaveCore RemoteSlaveCore { get; }

        /// <summary>
        /// Two separate pause flags, one for replication as a whole and one for the remote
        /// replicated agent.
        /// </summary>
        bool IsReplicationPaused { get; }

        bool IsRemoteReplicatedAgentPaused { get; }

        /// <summary>
        /// Reads availability from the cache. CurrentReplicationAvailability below gives the
        /// freshly checked value.
        /// </summary>
        bool ReplicationAvailabilityFromCache();

        bool CurrentReplicationAvailability();

        /// <summary>
        /// When forceRefresh is true, the info is fetched rather than read from the cache.
        /// </summary>
        RemoteCoreAgentInfo GetInfo(bool forceRefresh);

        RemoteCoreAgentInfoSummary GetSummaryInfo();

        IEnumerable<SummaryReplicatedVolumeImageInfo> GetBasicReplicatedVolumeImagesInfo54X();

        IEnumerable<SummaryReplicatedVolumeImageInfo> GetOrphanedReplicatedVolumeImagesInfo54X();

        
        /// <summary>
        /// Takes the same three arguments as VerifyReplicationAvailability. The null default for
        /// forcedVolumeImageIds is compiled into each caller, so changing it needs callers rebuilt.
        /// </summary>
        void AddToReplicationQueue(bool isForced, bool forceFixOrphans, IEnumerable<string> forcedVolumeImageIds = null);

        /// <summary>
        /// Called periodically to verify this master agent can still replicate relative to its core connection and health state.
        /// </summary>
        /// <exception cref="CoreConnectionException">Thrown if this agent cannot replicate due to core connection or verification problems.</exception>
        void VerifyReplicationAvailability(bool isForced, bool forceFixOrphans, IEnumerable<string> forcedVolumeImageIds = null);

        void StartMetadataUpdate(IEnumerable<ReplicatedVolumeImageMetadataInfo> replicatedVolumeImageMetadata, Guid jobId);

        void StartVolumeImagesTransfer(Guid jobId);

        /// <summary>
        /// The client passed in carries the call to the remote core. The returned Guid is the
        /// sessionId for the transfer and End calls that follow.
        /// </summary>
        Guid StartNewVolumeImageReplicationSession(ICoreReplicationClient coreReplicationClient, StartVolumeImageReplicationSessionRequest request);

        Guid StartNewO3EDirectVolumeImageReplicationSession(ICoreReplicationClient coreReplicationClient, StartO3EDirectVolumeImageReplicationSessionRequest request);

        /// <summary>
        /// Forwards the stream, limiter and token to the ICoreReplicationClient method of the same
        /// name, with this agent's id added.
        /// </summary>
        void TransferMissingRecords(ICoreReplicationClient coreReplicationClient, Guid jobId, Guid sessionId, Stream data, ISpeedLimiter speedLimiter, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike the client versions, these two take a CancellationToken. The second still takes
        /// an agentId even though the object is bound to one agent.
        /// </summary>
        IBitmap GetVolumeImageTransferredBlocks(Guid sessionId, CancellationToken cancellationToken);

        IBitmap GetTransferredBlocksForParticularVolumeImage(Guid agentId, Guid volumeDriverId, uint epoch, CancellationToken cancellationToken);

        void EndVolumeImageReplicationSession(ICoreReplicationClient coreReplicationClient, Guid jobId, Guid sessionId, bool commit);

        /// <summary>
        /// Begins ending a session. PokeVolumeImageCommittingProcess then polls it by jobId and
        /// sessionId, without a client argument.
        /// </summary>
        void StartEndingVolumeImageReplicationSession(ICoreReplicationClient coreReplicationClient, Guid jobId, Guid sessionId, bool commit);

        bool PokeVolumeImageCommittingProcess(Guid jobId, Guid sessionId);

        /// <summary>
        /// Updates the core's pairing state and this agent's RemoteCoreAgentInfoStatus in one call.
        /// </summary>
        void UpdatePairingStateAndInfo(ReplicationPairingState corePairingState, RemoteCoreAgentInfoStatus agent);


        RecoveryPointSummaryInfoCollection GetRecoveryPoints();

        /// <summary>
        /// Paging pair with RecoveryPointsCount: skipCount 0 with maxCount 50 asks for the first 50
        /// entries.
        /// </summary>
        RecoveryPointSummaryInfoCollection SelectRangeRecoveryPoints(int skipCount, int maxCount);


        int RecoveryPointsCount();

        void Delete();

        /// <summary>
        /// The parameter name asks for UTC, but DateTime does not enforce its Kind, so the caller
        /// must convert local times first.
        /// </summary>
        void SetLatestReplicatedRecoveryPoint(DateTime utcCreatedTimestamp);


        Guid StartRemoteReplicationJob(RemoteReplicationJobRequest remoteReplicationJobRequest);
        
        BackgroundJobInfo SyncRemoteReplicationJob(RemoteSyncReplicationJobRequest requestSync);

        /// <summary>
        /// O3E direct session calls keyed by jobId and sessionId, forwarding to the client's
        /// methods that take an agentId.
        /// </summary>
        O3ERemoteConnectionDescription GetRemoteAgentRepositoryConnectionDescription(Guid jobId, Guid sessionId);

        void SendSnapshotIndividualBitmap(Guid jobId, Guid sessionId, IBitmap individualBitmap, CancellationToken cancellationToken);

        void SendRemoteSnapshotFileScid(Guid jobId, Guid sessionId, UInt64 scid);

        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo(Guid jobId, Guid sessionId);

        Guid StartNewRecoveryPointMetadataReplicationSession(ICoreReplicationClient coreReplicationClient, StartRecoveryPointMetadataReplicationSessionRequest request);

        /// <summary>
        /// Ends a metadata session tied to parentSessionId, through the client passed in.
        /// </summary>
        void EndRecoveryPointMetadataReplicationSession(ICoreReplicationClient coreReplicationClient, Guid jobId, Guid sessionId, Guid parentSessionId, bool commit);
    }
}
