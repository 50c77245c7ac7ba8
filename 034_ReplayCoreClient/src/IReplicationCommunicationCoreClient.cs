/*
 * Declares the client contract one core uses to talk to another about replication. It covers
 * several areas: pairing cores, listing agents, repositories and recovery points, driving
 * volume-image and metadata replication sessions, uploading files and querying Exchange versions
 * and free space. Every remote operation is declared as a blocking method plus a Task-returning
 * twin whose name adds a Start prefix. Most data-returning reads also get Cached and StartCached
 * forms that take a trailing knownETag and return a CachedResponse wrapper. Many identifiers and
 * numbers (agent, job and session ids, counts, sizes, commit values) are typed as strings. Callers
 * therefore format Guids and numbers as text before calling.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.ReplayEngine;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Replication.VolumeImage;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication.Jobs;
using Replay.Core.Contracts.Replication.SeedDrive;
using Replay.Core.Contracts.Exchange;
using Replay.Common.Contracts.FileTransferring;
using WCFClientBase;
using System.ServiceModel;
using Microsoft.Http;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Core.Contracts.O3E.Phantom;


namespace Replay.Core.Client
{
	/// <summary>
	/// Because the async twin is formed by prefixing Start, operations whose own names already
	/// begin with Start end up with a doubled prefix. For example, StartTransferJob is the blocking
	/// call, while StartStartTransferJob is its Task form.
	/// </summary>
	public interface IReplicationCommunicationCoreClient
	{
		/// <summary>
		/// ResetConnection is the only member here without a Task-returning twin.
		/// </summary>
		void ResetConnection();
		
		/// <summary>
		/// useCredentials is a string, not a bool. In the Cached forms it comes before knownETag,
		/// so argument order matters when both are strings.
		/// </summary>
		System.Guid GetCoreId(string useCredentials);
		System.Threading.Tasks.Task<System.Guid> StartGetCoreId(string useCredentials);
		WCFClientBase.CachedResponse<System.Guid> CachedGetCoreId(string useCredentials, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedGetCoreId(string useCredentials, string knownETag);
		/// <summary>
		/// This read has no per-call filter argument. The Cached form differs from the plain one
		/// only by the knownETag it carries.
		/// </summary>
		Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> StartGetRemoteMasterCoresForDemand();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> CachedGetRemoteMasterCoresForDemand(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>> StartCachedGetRemoteMasterCoresForDemand(string knownETag);
		/// <summary>
		/// Request-based pairing goes with AddAgentsByRequest and VerifyAddAgentsByRequest, which
		/// take the same AddAgentsRequest type. The demand-based path mirrors this with
		/// ReplicationPairingDemand and AddAgentsDemand. Both pairing calls return a
		/// RemoteCoreSummaryInfo, the same type the ByCoreInfo relationship queries accept.
		/// </summary>
		Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo RequestPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest request);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartRequestPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest request);
		void AddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest);
		System.Threading.Tasks.Task StartAddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest);
		Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo DemandPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand demand);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartDemandPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand demand);
		void AddAgentsByDemand(Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand);
		System.Threading.Tasks.Task StartAddAgentsByDemand(Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand);
		/// <summary>
		/// No pairing identifier is passed, only deleteRecoveryPoints, and that value is typed as a
		/// string rather than a bool. Callers must send its text form.
		/// </summary>
		void DeletePairing(System.String deleteRecoveryPoints);
		System.Threading.Tasks.Task StartDeletePairing(System.String deleteRecoveryPoints);
		/// <summary>
		/// Sends the caller's MasterCorePairingStatus and gets back a ReplicationPairingStatus, so
		/// one round trip both pushes and fetches status.
		/// </summary>
		Replay.Core.Contracts.Replication.Pairing.ReplicationPairingStatus SyncPairingStatus(Replay.Core.Contracts.Replication.Pairing.MasterCorePairingStatus pairingInfo);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.Pairing.ReplicationPairingStatus> StartSyncPairingStatus(Replay.Core.Contracts.Replication.Pairing.MasterCorePairingStatus pairingInfo);
		/// <summary>
		/// Fire-and-return push with no result. The Task twin completes without a value.
		/// </summary>
		void UpdateMasterStorageUsage(Replay.Core.Contracts.Replication.StorageUsageSummary storageUsageSummary);
		System.Threading.Tasks.Task StartUpdateMasterStorageUsage(Replay.Core.Contracts.Replication.StorageUsageSummary storageUsageSummary);
		/// <summary>
		/// The agent listings return different collection types. GetReplicatedAgents yields
		/// ReplicatedAgentInfoCollection, while GetAgents yields the general AgentInfoCollection,
		/// so results from the two are not interchangeable.
		/// </summary>
		Replay.Core.Contracts.Replication.ReplicatedAgentInfoCollection GetReplicatedAgents();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicatedAgentInfoCollection> StartGetReplicatedAgents();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicatedAgentInfoCollection> CachedGetReplicatedAgents(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicatedAgentInfoCollection>> StartCachedGetReplicatedAgents(string knownETag);
		Replay.Core.Contracts.Agents.AgentInfoCollection GetAgents();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetAgents();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedGetAgents(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedGetAgents(string knownETag);
		Replay.Core.Contracts.Replication.AgentStorageUsageSummaryCollection GetReplicatedAgentsStorageUsage();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentStorageUsageSummaryCollection> StartGetReplicatedAgentsStorageUsage();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentStorageUsageSummaryCollection> CachedGetReplicatedAgentsStorageUsage(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentStorageUsageSummaryCollection>> StartCachedGetReplicatedAgentsStorageUsage(string knownETag);
		Replay.Core.Contracts.Repositories.RepositoryInfoCollection GetRepositories();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Repositories.RepositoryInfoCollection> StartGetRepositories();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Repositories.RepositoryInfoCollection> CachedGetRepositories(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Repositories.RepositoryInfoCollection>> StartCachedGetRepositories(string knownETag);
		/// <summary>
		/// Deletion has no Cached form and returns nothing. The agent id is passed as text.
		/// </summary>
		void DeleteAgent(System.String agentId);
		System.Threading.Tasks.Task StartDeleteAgent(System.String agentId);
		Replay.Core.Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection> StartGetReplicatedAgentsRecoveryPointsInfo();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection> CachedGetReplicatedAgentsRecoveryPointsInfo(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>> StartCachedGetReplicatedAgentsRecoveryPointsInfo(string knownETag);
		/// <summary>
		/// The same agentId string keys the recovery-point listing, the ranged selection and the
		/// count below, so one formatted id serves all three.
		/// </summary>
		Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection GetAgentRecoveryPoints(System.String agentId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> StartGetAgentRecoveryPoints(System.String agentId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> CachedGetAgentRecoveryPoints(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> StartCachedGetAgentRecoveryPoints(System.String agentId, string knownETag);
		/// <summary>
		/// skipCount and maxCount are strings, so numeric paging values are converted to text
		/// before the call, for example 20 and 10 become "20" and "10". The Cached form appends
		/// knownETag after all three.
		/// </summary>
		Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection SelectRangeAgentRecoveryPoints(System.String agentId, System.String skipCount, System.String maxCount);
		System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> StartSelectRangeAgentRecoveryPoints(System.String agentId, System.String skipCount, System.String maxCount);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> CachedSelectRangeAgentRecoveryPoints(System.String agentId, System.String skipCount, System.String maxCount, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> StartCachedSelectRangeAgentRecoveryPoints(System.String agentId, System.String skipCount, System.String maxCount, string knownETag);
		/// <summary>
		/// The count is returned as Int32, while SelectRangeAgentRecoveryPoints takes its counts as
		/// strings. A value read here must be formatted before it is passed there.
		/// </summary>
		System.Int32 GetAgentRecoveryPointsCount(System.String agentId);
		System.Threading.Tasks.Task<System.Int32> StartGetAgentRecoveryPointsCount(System.String agentId);
		WCFClientBase.CachedResponse<System.Int32> CachedGetAgentRecoveryPointsCount(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Int32>> StartCachedGetAgentRecoveryPointsCount(System.String agentId, string knownETag);
		/// <summary>
		/// The 54X reads, basic and orphaned, share one signature shape and one return type,
		/// SummaryReplicatedVolumeImageInfoCollection, so results cannot be told apart by type
		/// alone.
		/// </summary>
		Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection GetBasicReplicatedVolumeImagesInfo54X(System.String agentId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> StartGetBasicReplicatedVolumeImagesInfo54X(System.String agentId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> CachedGetBasicReplicatedVolumeImagesInfo54X(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>> StartCachedGetBasicReplicatedVolumeImagesInfo54X(System.String agentId, string knownETag);
		Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection GetOrphanedReplicatedVolumeImagesInfo54X(System.String agentId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> StartGetOrphanedReplicatedVolumeImagesInfo54X(System.String agentId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> CachedGetOrphanedReplicatedVolumeImagesInfo54X(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>> StartCachedGetOrphanedReplicatedVolumeImagesInfo54X(System.String agentId, string knownETag);
		/// <summary>
		/// Pushes a BackgroundJobInfo for an agent and returns nothing. SyncRemoteReplicationJob,
		/// by contrast, returns a BackgroundJobInfo.
		/// </summary>
		void UpdateReplicationStatus(System.String agentId, Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo jobInfo);
		System.Threading.Tasks.Task StartUpdateReplicationStatus(System.String agentId, Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo jobInfo);
		/// <summary>
		/// Despite the name, this is the blocking call. Its Task form is StartStartTransferJob, and
		/// both take agentId and jobId as strings.
		/// </summary>
		void StartTransferJob(System.String agentId, System.String jobId);
		System.Threading.Tasks.Task StartStartTransferJob(System.String agentId, System.String jobId);
		/// <summary>
		/// Returns the new session id as a Guid. The session-scoped methods below take sessionId as
		/// a string, so the Guid is passed along in text form together with the agentId and jobId
		/// strings.
		/// </summary>
		System.Guid StartNewVolumeImageReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartVolumeImageReplicationSessionRequest request);
		System.Threading.Tasks.Task<System.Guid> StartStartNewVolumeImageReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartVolumeImageReplicationSessionRequest request);
		/// <summary>
		/// Sends an HttpContent body and receives a Stream back, so the answer is read as raw data
		/// rather than as a typed contract object. TransferMissingRecords takes the same four
		/// arguments but returns nothing.
		/// </summary>
		Stream NegotiateMissingRecords(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		System.Threading.Tasks.Task<Stream> StartNegotiateMissingRecords(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		void TransferMissingRecords(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		System.Threading.Tasks.Task StartTransferMissingRecords(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		/// <summary>
		/// commit is a string, not a bool. EndVolumeImageReplicationSession and
		/// StartEndingVolumeImageReplicationSession take identical parameters, but only the latter
		/// has a doubled-prefix Task twin name.
		/// </summary>
		void EndVolumeImageReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String commit);
		System.Threading.Tasks.Task StartEndVolumeImageReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String commit);
		/// <summary>
		/// Keyed by sessionId alone. GetTransferredBlocksForParticularVolumeImage instead
		/// identifies the image by agentId, volumeDriverId and epochNumber, all as strings. Both
		/// return a Stream.
		/// </summary>
		Stream GetVolumeImageTransferredBlocks(System.String sessionId);
		System.Threading.Tasks.Task<Stream> StartGetVolumeImageTransferredBlocks(System.String sessionId);
		Stream GetTransferredBlocksForParticularVolumeImage(System.String agentId, System.String volumeDriverId, System.String epochNumber);
		System.Threading.Tasks.Task<Stream> StartGetTransferredBlocksForParticularVolumeImage(System.String agentId, System.String volumeDriverId, System.String epochNumber);
		/// <summary>
		/// Blocking call whose name begins with Start. The Task form is
		/// StartStartEndingVolumeImageReplicationSession.
		/// </summary>
		void StartEndingVolumeImageReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String commit);
		System.Threading.Tasks.Task StartStartEndingVolumeImageReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String commit);
		/// <summary>
		/// Takes the same agent, job and session strings as the ending call, minus commit. It
		/// returns a PokeVolumeImageCommittingProcessStatus rather than void, and has no Cached
		/// form.
		/// </summary>
		Replay.Core.Contracts.Replication.PokeVolumeImageCommittingProcessStatus PokeVolumeImageCommittingProcess(System.String agentId, System.String jobId, System.String sessionId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.PokeVolumeImageCommittingProcessStatus> StartPokeVolumeImageCommittingProcess(System.String agentId, System.String jobId, System.String sessionId);
		/// <summary>
		/// Returns the job id as a Guid. SyncRemoteReplicationJob takes a separate
		/// RemoteSyncReplicationJobRequest and returns the job's BackgroundJobInfo.
		/// </summary>
		System.Guid StartRemoteReplicationJob(Replay.Core.Contracts.Replication.Jobs.RemoteReplicationJobRequest remoteReplicationJobRequest);
		System.Threading.Tasks.Task<System.Guid> StartStartRemoteReplicationJob(Replay.Core.Contracts.Replication.Jobs.RemoteReplicationJobRequest remoteReplicationJobRequest);
		Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo SyncRemoteReplicationJob(Replay.Core.Contracts.Replication.RemoteSyncReplicationJobRequest requestSync);
		System.Threading.Tasks.Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartSyncRemoteReplicationJob(Replay.Core.Contracts.Replication.RemoteSyncReplicationJobRequest requestSync);
		/// <summary>
		/// StartMetadataUpdate and StartMetadataUpdateJob have identical parameters, agentId plus a
		/// StartMetadataUpdateRequest. Both are blocking, with StartStart-prefixed Task forms, so
		/// callers must pick by name.
		/// </summary>
		void StartMetadataUpdate(System.String agentId, Replay.Core.Contracts.Replication.StartMetadataUpdateRequest metadataUpdateRequest);
		System.Threading.Tasks.Task StartStartMetadataUpdate(System.String agentId, Replay.Core.Contracts.Replication.StartMetadataUpdateRequest metadataUpdateRequest);
		void StartMetadataUpdateJob(System.String agentId, Replay.Core.Contracts.Replication.StartMetadataUpdateRequest metadataUpdateRequest);
		System.Threading.Tasks.Task StartStartMetadataUpdateJob(System.String agentId, Replay.Core.Contracts.Replication.StartMetadataUpdateRequest metadataUpdateRequest);
		/// <summary>
		/// Progress is reported as a BackgroundJobInfo per agent. The Cached form lets repeated
		/// polls pass knownETag. CancelRemoteMetadataUpdate is also keyed only by agentId.
		/// </summary>
		Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo GetMetadataUpdateProgress(System.String agentId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartGetMetadataUpdateProgress(System.String agentId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> CachedGetMetadataUpdateProgress(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>> StartCachedGetMetadataUpdateProgress(System.String agentId, string knownETag);
		void CancelRemoteMetadataUpdate(System.String agentId);
		System.Threading.Tasks.Task StartCancelRemoteMetadataUpdate(System.String agentId);
		/// <summary>
		/// Seed drive usage is listed per agent, with the agentId string ahead of knownETag in the
		/// Cached forms.
		/// </summary>
		Replay.Core.Contracts.Replication.SeedDrive.ConsumedSeedDrivesCollection GetConsumedSeedDrives(System.String agentId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SeedDrive.ConsumedSeedDrivesCollection> StartGetConsumedSeedDrives(System.String agentId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SeedDrive.ConsumedSeedDrivesCollection> CachedGetConsumedSeedDrives(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SeedDrive.ConsumedSeedDrivesCollection>> StartCachedGetConsumedSeedDrives(System.String agentId, string knownETag);
		Replay.Core.Contracts.Exchange.ExchangeServerVersions GetExchangeVersions();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Exchange.ExchangeServerVersions> StartGetExchangeVersions();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Exchange.ExchangeServerVersions> CachedGetExchangeVersions(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Exchange.ExchangeServerVersions>> StartCachedGetExchangeVersions(string knownETag);
		/// <summary>
		/// Takes the file name plus an ExchangeServerVersion, a type from the Common contracts
		/// namespace, and returns FileInformation. It has no Cached form, unlike
		/// GetExchangeVersions, which returns ExchangeServerVersions from the Core contracts.
		/// </summary>
		Replay.Common.Contracts.FileTransferring.FileInformation GetFileInfoForExchangeDll(string fileName, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion exchangeServerVersion);
		System.Threading.Tasks.Task<Replay.Common.Contracts.FileTransferring.FileInformation> StartGetFileInfoForExchangeDll(string fileName, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion exchangeServerVersion);
		/// <summary>
		/// StartNewUploadSession is the blocking call and StartStartNewUploadSession its Task form.
		/// It returns a FileReceiveResponse. The three following methods are keyed by an
		/// uploadSessionId string.
		/// </summary>
		Replay.Common.Contracts.FileTransferring.FileReceiveResponse StartNewUploadSession(Replay.Common.Contracts.FileTransferring.FileReceiveRequest fileUploadRequest);
		System.Threading.Tasks.Task<Replay.Common.Contracts.FileTransferring.FileReceiveResponse> StartStartNewUploadSession(Replay.Common.Contracts.FileTransferring.FileReceiveRequest fileUploadRequest);
		/// <summary>
		/// dataSize is text, so a byte count such as 1048576 is passed as "1048576". The data
		/// itself travels in the HttpContent argument.
		/// </summary>
		void ContinueUploadFile(System.String uploadSessionId, System.String dataSize, Microsoft.Http.HttpContent content);
		System.Threading.Tasks.Task StartContinueUploadFile(System.String uploadSessionId, System.String dataSize, Microsoft.Http.HttpContent content);
		/// <summary>
		/// EndUploadFile and CancelUploadFile take only the session id and return nothing.
		/// </summary>
		void EndUploadFile(System.String uploadSessionId);
		System.Threading.Tasks.Task StartEndUploadFile(System.String uploadSessionId);
		void CancelUploadFile(System.String uploadSessionId);
		System.Threading.Tasks.Task StartCancelUploadFile(System.String uploadSessionId);
		/// <summary>
		/// Free space comes back as UInt64, and the Cached form wraps the same unsigned type.
		/// </summary>
		UInt64 GetRepositoryFreeSpaceForAgent(System.String agentId);
		System.Threading.Tasks.Task<UInt64> StartGetRepositoryFreeSpaceForAgent(System.String agentId);
		WCFClientBase.CachedResponse<UInt64> CachedGetRepositoryFreeSpaceForAgent(System.String agentId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<UInt64>> StartCachedGetRepositoryFreeSpaceForAgent(System.String agentId, string knownETag);
		/// <summary>
		/// The Verify calls return nothing, except VerifyReplicationCorePairingAbility, which
		/// returns a RemoteCoreSummaryInfo. VerifyAddAgentsByDemand and VerifyAddAgentsByRequest
		/// take the same argument types as AddAgentsByDemand and AddAgentsByRequest.
		/// </summary>
		void VerifyReplicationAbility(System.String agentId);
		System.Threading.Tasks.Task StartVerifyReplicationAbility(System.String agentId);
		/// <summary>
		/// useCredentials is a string here as in GetCoreId. The coreInfo argument and the result
		/// share the RemoteCoreSummaryInfo type.
		/// </summary>
		Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo VerifyReplicationCorePairingAbility(System.String useCredentials, Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartVerifyReplicationCorePairingAbility(System.String useCredentials, Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		void VerifyAddAgentsByDemand(Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand);
		System.Threading.Tasks.Task StartVerifyAddAgentsByDemand(Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand);
		void VerifyAddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest);
		System.Threading.Tasks.Task StartVerifyAddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest);
		/// <summary>
		/// Of the four relationship queries, only GetAgentRepositoryRelationshipsByDemand has
		/// Cached forms. All four return AgentRepositoryRelationshipCollection.
		/// </summary>
		Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationships();
		/// <summary>
		/// The ByCoreInfo variants take a RemoteCoreSummaryInfo, the type returned by
		/// GetCoreSummaryInfo and by the pairing calls.
		/// </summary>
		Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByCoreInfo(Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByCoreInfo(Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemand();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByDemand();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> CachedGetAgentRepositoryRelationshipsByDemand(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection>> StartCachedGetAgentRepositoryRelationshipsByDemand(string knownETag);
		Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemandByCoreInfo(Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByDemandByCoreInfo(Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo);
		/// <summary>
		/// Opens a separate kind of session from a
		/// StartO3EDirectVolumeImageReplicationSessionRequest and returns its id as a Guid.
		/// </summary>
		System.Guid StartNewO3EDirectVolumeImageReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartO3EDirectVolumeImageReplicationSessionRequest request);
		System.Threading.Tasks.Task<System.Guid> StartStartNewO3EDirectVolumeImageReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartO3EDirectVolumeImageReplicationSessionRequest request);
		/// <summary>
		/// Same argument shape as NegotiateMissingRecords: agent, job and session strings plus an
		/// HttpContent body. It also returns a Stream.
		/// </summary>
		Stream O3EDirectNegotiateData(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		System.Threading.Tasks.Task<Stream> StartO3EDirectNegotiateData(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		/// <summary>
		/// Keyed by agent, job and session strings, and returns an O3ERemoteConnectionDescription.
		/// Unlike most session-scoped calls, it has Cached forms taking knownETag last.
		/// </summary>
		Replay.Core.Contracts.O3E.Phantom.O3ERemoteConnectionDescription GetRemoteAgentRepositoryConnectionDescription(System.String agentId, System.String jobId, System.String sessionId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.O3E.Phantom.O3ERemoteConnectionDescription> StartGetRemoteAgentRepositoryConnectionDescription(System.String agentId, System.String jobId, System.String sessionId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.O3E.Phantom.O3ERemoteConnectionDescription> CachedGetRemoteAgentRepositoryConnectionDescription(System.String agentId, System.String jobId, System.String sessionId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.O3E.Phantom.O3ERemoteConnectionDescription>> StartCachedGetRemoteAgentRepositoryConnectionDescription(System.String agentId, System.String jobId, System.String sessionId, string knownETag);
		/// <summary>
		/// The bitmap goes as raw HttpContent, while SendSnapshotFileScid sends a typed
		/// RemoteSnapshotFileScidInfo. Both take the same agent, job and session strings.
		/// </summary>
		void SendSnapshotIndividualBitmap(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		System.Threading.Tasks.Task StartSendSnapshotIndividualBitmap(System.String agentId, System.String jobId, System.String sessionId, Microsoft.Http.HttpContent content);
		void SendSnapshotFileScid(System.String agentId, System.String jobId, System.String sessionId, Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo scid);
		System.Threading.Tasks.Task StartSendSnapshotFileScid(System.String agentId, System.String jobId, System.String sessionId, Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo scid);
		/// <summary>
		/// Declared with the string keyword rather than System.String. Both name the same type, so
		/// callers pass the same values as elsewhere.
		/// </summary>
		Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId);
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo> StartGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId);
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo> CachedGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId, string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>> StartCachedGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId, string knownETag);
		/// <summary>
		/// Returns this core's summary as a RemoteCoreSummaryInfo, a value that can be passed to
		/// the ByCoreInfo queries and to VerifyReplicationCorePairingAbility.
		/// </summary>
		Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo GetCoreSummaryInfo();
		System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartGetCoreSummaryInfo();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> CachedGetCoreSummaryInfo(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>> StartCachedGetCoreSummaryInfo(string knownETag);
		/// <summary>
		/// Opens a recovery-point metadata session from a
		/// StartRecoveryPointMetadataReplicationSessionRequest and returns its id as a Guid.
		/// </summary>
		System.Guid StartNewRecoveryPointMetadataReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest request);
		System.Threading.Tasks.Task<System.Guid> StartStartNewRecoveryPointMetadataReplicationSession(Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest request);
		/// <summary>
		/// This is the only End method that also takes parentSessionId. Callers therefore need a
		/// second session id, as a string, besides the agent, job and session strings. commit is
		/// again passed as text.
		/// </summary>
		void EndRecoveryPointMetadataReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String parentSessionId, System.String commit);
		System.Threading.Tasks.Task StartEndRecoveryPointMetadataReplicationSession(System.String agentId, System.String jobId, System.String sessionId, System.String parentSessionId, System.String commit);
	}
}
