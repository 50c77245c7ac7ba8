/*
 * Defines the HTTP contract that one core calls on another to replicate agents, with each
 * operation mapped to a GET, POST, PUT or DELETE on a URI template. Identifiers and flags travel
 * as path or query strings, and bulk data travels as streams. The descriptions lay out the main
 * flow: check and set up a pairing, add agents, then for each transfer open a session whose
 * returned Guid keys the later calls, negotiate which records are missing, send them, and end the
 * session with a commit flag. Other groups of calls cover recovery point queries, metadata
 * updates, file uploads and direct O3E sessions. Every operation declares the same ServerError
 * fault type.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Exchange;
using Replay.Common.Contracts.FileTransferring;
using Replay.Core.Contracts.O3E.Phantom;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Replication.Jobs;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.Replication.SeedDrive;
using Replay.Core.Contracts.Replication.VolumeImage;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// WebGet operations answer HTTP GET, and WebInvoke operations use the Method named on each.
    /// Two operations can therefore share a URI template when their methods differ, as the metadata
    /// update and upload session routes do. Because the fault contract is on every operation, the
    /// service can return a typed ServerError fault rather than a generic one.
    /// </summary>
    [ServiceContract( Namespace = "http://ralridor.com/management/api/2010/05" )]
    [ManagementService( "replicationcomms/" )]
    [Description( "This interface allows communication between Cores for replication. INTERNAL USAGE ONLY" )]
    public interface IReplicationCommunication
    {

        /// <summary>
        /// useCredentials is a query string value carried as text, so the service decides how a
        /// value such as "true" is read; the returned Guid is the remote core's id.
        /// </summary>
        [WebGet( UriTemplate = "slave/validate/?useCredentials={useCredentials}" )]
        [Description( "Tests connection to remote core and returns core ID. If useCredentials in true then NTLM authentication used, otherwise Anonymous authentication." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Guid GetCoreId( String useCredentials );

        /// <summary>
        /// Takes no parameters, so which cores are listed is decided only by the authenticated
        /// connection and not by anything in the URI.
        /// </summary>
        [WebGet( UriTemplate = "slave/cores/masters" )]
        [Description( "Getting remote masers cores info for current target core. Using NTLM authentication." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand();

        /// <summary>
        /// RequestPairing and DemandPairing return the same RemoteCoreSummaryInfo type but differ
        /// in who approves. A request waits for an operator on the target, while a demand is
        /// settled by the caller's administrator credentials.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/pairing/request", Method = "POST" )]
        [Description( "Sends a request to a remote target for authorization to replicate one or more agents. The request is adjudicated by a human operator and will be approved or denied at a later date. This method will reset connection for establish new secured connection." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteCoreSummaryInfo RequestPairing( ReplicationPairingRequest request );

        /// <summary>
        /// AddAgentsByRequest goes with request-style pairing and AddAgentsByDemand goes with
        /// demand style. Each has a Verify operation taking the same payload type, so the same
        /// object can be checked before it is submitted.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/request", Method = "POST" )]
        [Description( "Add agents by request to a remote target." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void AddAgentsByRequest( AddAgentsRequest addAgentsRequest );

        /// <summary>
        /// The request-versus-demand split seen here runs through the agent and
        /// repository-relationship operations as well, each of which has a ByDemand variant.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/pairing/demand", Method = "POST" )]
        [Description( "Demands the establishment of a pairing relationship with a remote core.  Demands are only accepted if the caller performs NTLM authentication as a member of the administrators group. This method will reset connection for establish new secured connection." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteCoreSummaryInfo DemandPairing( ReplicationPairingDemand demand );

        /// <summary>
        /// Returns nothing; the AddAgentsDemand body alone says which agents to add, and a refusal
        /// surfaces only as the declared fault.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/demand", Method = "POST" )]
        [Description( "Add agents by demand to a remote target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void AddAgentsByDemand( AddAgentsDemand addAgentsDemand );

        /// <summary>
        /// No core id appears in the template, so the pairing to remove is chosen from the call
        /// itself. deleteRecoveryPoints arrives as text and is left to the service to parse.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/pairing?deleteRecoveryPoints={deleteRecoveryPoints}", Method = "DELETE" )]
        [Description( "Removes replication relationship with Source Core on Target's Core side. Actual replicated and protected agent on Source and Target Cores stay available." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void DeletePairing( String deleteRecoveryPoints );

        /// <summary>
        /// Uses POST rather than GET because the caller sends its own MasterCorePairingStatus in
        /// the body and receives a ReplicationPairingStatus back, so one round trip exchanges
        /// status in both directions.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/pairing/sync", Method = "POST" )]
        [Description( "Gets the status of the pairing between the calling core and the remote target core.  The caller is identified by its SSL client certificate.  This method is available to a remote core regardless of whether it was paired via a request or initiated the pairing itself." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        ReplicationPairingStatus SyncPairingStatus( MasterCorePairingStatus pairingInfo );

        /// <summary>
        /// Uses PUT with a StorageUsageSummary body and returns nothing, so a rejected report shows
        /// up only as a fault.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/storage", Method = "PUT" )]
        [Description( "Reports a summary of storage usage on the source core to the target core. This primarily exists to support MSP billing needs." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void UpdateMasterStorageUsage( StorageUsageSummary storageUsageSummary );

        /// <summary>
        /// Compare with GetAgents below: this returns a ReplicatedAgentInfoCollection limited to
        /// what the caller replicates, while that returns an AgentInfoCollection covering every
        /// agent.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents" )]
        [Description( "Gets the list of agents the caller is replicating to this target core. A pairing must be in place, and this request must be authenticated by the source core's client certificate." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        ReplicatedAgentInfoCollection GetReplicatedAgents();

        /// <summary>
        /// Takes no parameters; the caller is identified by its client certificate, not by the URI.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents" )]
        [Description( "Gets the list of all agents. A pairing must be in place, and this request must be authenticated by the source core's client certificate." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentInfoCollection GetAgents();

        /// <summary>
        /// Returns one collection covering all replicated agents. GetRepositoryFreeSpaceForAgent
        /// further down is the obsolete per-agent query about space.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents" )]
        [Description( "Gets a summary of storage usage of the replicated agents." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentStorageUsageSummaryCollection GetReplicatedAgentsStorageUsage();

        /// <summary>
        /// Has no parameters, like the agent listings above it; only the certificate of an already
        /// paired core identifies the caller.
        /// </summary>
        [WebGet( UriTemplate = "slave/repositories" )]
        [Description( "Gets all repositories. With certificate authentication for already paired cores." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RepositoryInfoCollection GetRepositories();

        /// <summary>
        /// agentId is a path segment and so arrives as text. This removes a single agent with its
        /// recovery points, whereas DeletePairing uses its flag to govern recovery points for the
        /// pairing as a whole.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}", Method = "DELETE" )]
        [Description( "Deletes a replicated agent from the target core, including all of its recovery points." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void DeleteAgent( String agentId );

        /// <summary>
        /// Covers every replicated agent in one call, whereas the operations that follow take an
        /// agentId in the path and answer for one agent.
        /// </summary>
        [WebGet( UriTemplate = "slave/replicatedagents/rpsinfo" )]
        [Description( "Gets the list of agents which have recovery points on a remote target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo();

        /// <summary>
        /// Returns every replicated recovery point for the agent at once. For large sets,
        /// GetAgentRecoveryPointsCount together with SelectRangeAgentRecoveryPoints lets a caller
        /// fetch them in pages instead.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/rps" )]
        [Description( "Gets the recovery points replicated for the given agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RecoveryPointSummaryInfoCollection GetAgentRecoveryPoints( String agentId );

        /// <summary>
        /// skipCount and maxCount are path segments and so travel as strings. For example, with a
        /// count of 230 and a maxCount of 100, a caller asks for skipCount 0, 100 and 200, and the
        /// last page holds 30 entries.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/skipCount/{skipCount}/maxCount/{maxCount}/rps" )]
        [Description( "Select range of the recovery points replicated for the given agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RecoveryPointSummaryInfoCollection SelectRangeAgentRecoveryPoints( String agentId, String skipCount, String maxCount );

        /// <summary>
        /// The Int32 result tells a caller how many pages of SelectRangeAgentRecoveryPoints to
        /// request.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/rpsCount" )]
        [Description( "Gets count of the recovery points replicated for the given agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Int32 GetAgentRecoveryPointsCount( String agentId );

        /// <summary>
        /// Shares its result type and path shape with GetOrphanedReplicatedVolumeImagesInfo54X, so
        /// both lists can be handled by the same code. This one covers images of replicated
        /// recovery points.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/replicatedVolumeImagesNew" )]
        [Description( "Gets the details for all recovery points replicated for the given agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        SummaryReplicatedVolumeImageInfoCollection GetBasicReplicatedVolumeImagesInfo54X( String agentId );

        /// <summary>
        /// Differs from the call above only in its final path segment and in selecting orphaned
        /// images rather than those of recovery points.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/orphanedReplicatedVolumeImages" )]
        [Description( "Gets the details for orphaned volume images for the given agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        SummaryReplicatedVolumeImageInfoCollection GetOrphanedReplicatedVolumeImagesInfo54X( String agentId );

        /// <summary>
        /// Uses PUT with the agent in the path and a BackgroundJobInfo in the body. The same type
        /// comes back from SyncRemoteReplicationJob and GetMetadataUpdateProgress, so job state
        /// travels in one shape in both directions.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}/status", Method = "PUT" )]
        [Description( "Set replication status on the target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void UpdateReplicationStatus( String agentId, BackgroundJobInfo jobInfo );

        /// <summary>
        /// Both agentId and jobId are path strings, so a Guid job id is sent in its text form.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}/transferJob/{jobId}", Method = "POST" )]
        [Description( "Starts remote mirrored transfer job on target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void StartTransferJob( String agentId, String jobId );

        /// <summary>
        /// The returned Guid is the session id that later calls take as their sessionId path
        /// segment alongside agentId and jobId. Those calls are NegotiateMissingRecords,
        /// TransferMissingRecords, and then either EndVolumeImageReplicationSession or
        /// StartEndingVolumeImageReplicationSession.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/sessions/new", Method = "POST" )]
        [Description( "Starts a replication session with a target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Guid StartNewVolumeImageReplicationSession( StartVolumeImageReplicationSessionRequest request );

        /// <summary>
        /// A single POST carries data in both directions: the request stream holds record metadata
        /// from the source, and the response stream receives the records the target lacks. Its
        /// outcome decides what TransferMissingRecords sends, so negotiation comes first for a
        /// given session.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/{agentId}/{jobId}/{sessionId}/records/keys", Method = "POST" )]
        [Description( "Sends a stream of record metadata for the image being replicated, and receives back a stream of records which are missing from the remote core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void NegotiateMissingRecords( String agentId, String jobId, String sessionId, [RequestStream]Stream recordsOnMaster,
                                      [ResponseStream]Stream missingRecordsOnSlave );

        /// <summary>
        /// Takes only a request stream and returns nothing; the records sent are the ones named by
        /// the preceding negotiation for the same agentId, jobId and sessionId.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/{agentId}/{jobId}/{sessionId}/records/rawdata", Method = "POST" )]
        [Description( "Sends a stream of raw records to the target core, the list of which is determined by NegotiateMissingRecords." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void TransferMissingRecords( String agentId, String jobId, String sessionId, [RequestStream]Stream missingRawRecords );

        /// <summary>
        /// commit is a query value in text form. This call ends the session in one request, whereas
        /// StartEndingVolumeImageReplicationSession only begins ending and its progress is then
        /// polled with PokeVolumeImageCommittingProcess.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/{agentId}/{jobId}/{sessionId}?commit={commit}", Method = "DELETE" )]
        [Description( "Ends the volume image replication session, optionally committing the transferred volume image." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void EndVolumeImageReplicationSession( String agentId, String jobId, String sessionId, String commit );

        /// <summary>
        /// Addressed by session id alone. The result is written into the response stream, which is
        /// why the method returns void.
        /// </summary>
        [WebGet( UriTemplate = "slave/sessions/{sessionId}/transferredblocks" )]
        [Description( "Gets a bitmap containing blocks which were actually transferred and flushed." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void GetVolumeImageTransferredBlocks( string sessionId, [ResponseStream] Stream blocks );

        /// <summary>
        /// Returns the same kind of bitmap as the call above but is addressed by agentId,
        /// volumeDriverId and epochNumber instead of a session, so a caller without a session id
        /// can still ask for it.
        /// </summary>
        [WebGet( UriTemplate = "slave/{agentId}/{volumeDriverId}/{epochNumber}/transferredblocks" )]
        [Description( "Gets a bitmap containing blocks which were actually transferred and flushed." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void GetTransferredBlocksForParticularVolumeImage( String agentId, String volumeDriverId, String epochNumber, [ResponseStream] Stream blocks );

        /// <summary>
        /// Its template differs from EndVolumeImageReplicationSession by the leading start segment.
        /// After this call, the caller polls PokeVolumeImageCommittingProcess with the same
        /// agentId, jobId and sessionId.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/start/{agentId}/{jobId}/{sessionId}?commit={commit}", Method = "DELETE" )]
        [Description( "Starts ending the volume image replication session, optionally committing the transferred volume image." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void StartEndingVolumeImageReplicationSession( string agentId, string jobId, string sessionId, string commit );

        /// <summary>
        /// Takes the same three path identifiers as StartEndingVolumeImageReplicationSession, so
        /// each poll targets the session that call began ending; the answer is a
        /// PokeVolumeImageCommittingProcessStatus value.
        /// </summary>
        [WebInvoke( Method = "POST", UriTemplate = "slave/poke/{agentId}/{jobId}/{sessionId}" )]
        [Description( "Pokes target to know the current state of volume image committing process. Returns false if volume is still being committed, returns true if volume image has been committed, throws otherwise." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        PokeVolumeImageCommittingProcessStatus PokeVolumeImageCommittingProcess( string agentId, string jobId, string sessionId );

        /// <summary>
        /// Returns the Guid of the job started on the target; SyncRemoteReplicationJob then reports
        /// that job's state as a BackgroundJobInfo.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/replicationJob/start", Method = "POST" )]
        [Description( "Starts remote mirrored replication job on target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Guid StartRemoteReplicationJob( RemoteReplicationJobRequest remoteReplicationJobRequest );

        /// <summary>
        /// Uses POST because the sync request carries a body. Each call returns one
        /// BackgroundJobInfo snapshot, so a caller calls again to see later state.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/replicationJob/sync", Method = "POST" )]
        [Description( "Sync with remote mirrored replication job on target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        BackgroundJobInfo SyncRemoteReplicationJob( RemoteSyncReplicationJobRequest requestSync );

        /// <summary>
        /// StartMetadataUpdate and StartMetadataUpdateJob take the same StartMetadataUpdateRequest
        /// and differ only in template. CancelRemoteMetadataUpdate uses this same URI with DELETE,
        /// so the HTTP method alone separates starting from cancelling.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}/metadataUpdate", Method = "POST" )]
        [Description( "Starts metadata update for specified agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void StartMetadataUpdate( String agentId, StartMetadataUpdateRequest metadataUpdateRequest );

        /// <summary>
        /// Takes the same payload as StartMetadataUpdate, posted to the metadataUpdateJob segment;
        /// progress is read back with GetMetadataUpdateProgress.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}/metadataUpdateJob", Method = "POST" )]
        [Description( "Starts metadata update job for specified agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void StartMetadataUpdateJob( String agentId, StartMetadataUpdateRequest metadataUpdateRequest );

        /// <summary>
        /// Only agentId selects the job, so the call can address just one metadata update per
        /// agent.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/metadataUpdate/status" )]
        [Description( "Gets status of the metadata update job initiated from source core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        BackgroundJobInfo GetMetadataUpdateProgress( String agentId );

        /// <summary>
        /// Uses DELETE on the StartMetadataUpdate template and returns nothing, so a failed cancel
        /// is known only through a fault.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/agents/{agentId}/metadataUpdate", Method = "DELETE" )]
        [Description( "Cancels metadata update phase of replication job for replicated agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void CancelRemoteMetadataUpdate( String agentId );

        /// <summary>
        /// This template lacks the slave prefix that most routes here carry. agentId selects which
        /// agent's consumed seed drive identifiers are returned.
        /// </summary>
        [WebGet( UriTemplate = "consumedSeedDrives/{agentId}" )]
        [Description( "Gets identifiers of seed drives consumed on the Core for specified agent." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        ConsumedSeedDrivesCollection GetConsumedSeedDrives( String agentId );

        /// <summary>
        /// Takes no parameters. A source can read the versions returned here before asking for
        /// details with GetFileInfoForExchangeDll.
        /// </summary>
        [WebGet( UriTemplate = "slave/exchange" )]
        [Description( "Gets versions of Exchange dlls, with present on remote target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        ExchangeServerVersions GetExchangeVersions();

        /// <summary>
        /// The DLL file name travels in the path while the ExchangeServerVersion travels in the
        /// POST body, so a name containing characters that are special in URIs must be escaped.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/exchange/dllinfo/{fileName}", Method = "POST" )]
        [Description( "Gets information for given Exchange DLL file." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        FileInformation GetFileInfoForExchangeDll( String fileName, ExchangeServerVersion exchangeServerVersion );

        /// <summary>
        /// Starts new file upload session.
        /// </summary>
        /// <remarks>Upload procedure:
        /// 1) StartNewUploadSession starts transferring session
        /// 2) several calls of ContinueUploadFile which upload data to a target core
        /// 3) EndUploadFile ends transferring session and checks a MD5 hash
        /// If you need interrupt upload process then use CancelUploadFile method.</remarks>
        [WebInvoke( UriTemplate = "slave/newsession/", Method = "POST" )]
        [Description( "Starts new file upload session." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        FileReceiveResponse StartNewUploadSession( FileReceiveRequest fileUploadRequest );

        /// <summary>
        /// Reads data from target core in current upload session.
        /// </summary>
        /// <param name="dataSize">Byte size of DataStream</param>
        /// <param name="dataStream">Data stream</param>
        [WebInvoke( UriTemplate = "slave/sessions/{uploadSessionId}/data/{dataSize}", Method = "POST" )]
        [Description( "Reads data from target core in current upload session." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void ContinueUploadFile( String uploadSessionId, String dataSize, [RequestStream] Stream dataStream );

        /// <summary>
        /// Ends current upload session and cheks MD5 hash of received file.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/sessions/{uploadSessionId}/", Method = "POST" )]
        [Description( "Ends current upload session and cheks MD5 hash of received file." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void EndUploadFile( String uploadSessionId );

        /// <summary>
        /// Cancels current upload session.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/sessions/{uploadSessionId}/", Method = "DELETE" )]
        [Description( "Cancels current upload session." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void CancelUploadFile( String uploadSessionId );

        /// <summary>
        /// Marked Obsolete with error set to false, so callers still compile but receive a warning.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}" )]
        [Description( "Get free space for agent's remote repository." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        [Obsolete( "Repository free space is cached in RemoteCoreAgentInfoStatus.", error: false )]
        UInt64 GetRepositoryFreeSpaceForAgent( String agentId );

        /// <summary>
        /// Returns nothing, so a passing check is a normal return and a failing one arrives as the
        /// ServerError fault.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/replication/verifyStart" )]
        [Description( "Verifies replication ability." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void VerifyReplicationAbility( String agentId );

        /// <summary>
        /// Takes useCredentials like GetCoreId, but this POST also sends the caller's own
        /// RemoteCoreSummaryInfo and receives a RemoteCoreSummaryInfo back.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/replication/verifyStart/?useCredentials={useCredentials}", Method = "POST" )]
        [Description( "Verifies pairing ability." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteCoreSummaryInfo VerifyReplicationCorePairingAbility( string useCredentials, RemoteCoreSummaryInfo coreInfo );

        /// <summary>
        /// Takes the same AddAgentsDemand type as AddAgentsByDemand and returns nothing, so the
        /// check either passes or faults.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/demand/agents/verify", Method = "POST" )]
        [Description( "Verifies whether agents can be safely replicated by demand" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void VerifyAddAgentsByDemand( AddAgentsDemand addAgentsDemand );

        /// <summary>
        /// Mirrors the demand check above, but for AddAgentsRequest, the payload of
        /// AddAgentsByRequest.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/request/agents/verify", Method = "POST" )]
        [Description( "Verifies whether agents can be safely replicated by request" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void VerifyAddAgentsByRequest( AddAgentsRequest addAgentsRequest );

        /// <summary>
        /// Obsolete with error set to true, so any source reference to this member fails to
        /// compile. In this contract, GetAgentRepositoryRelationshipsByCoreInfo provides the same
        /// lookup with a core info body.
        /// </summary>
        [Obsolete( "This method actually is not supported and there is only for compatibility purposes (6.1.3). Please use newer method instead of", error: true )]
        [WebInvoke( Method = "GET", UriTemplate = "slave/cores/agentRepositoryRelationships" )]
        [Description( "Old method. Gets the repositories for replicated agents." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships();

        /// <summary>
        /// Uses PUT rather than GET because the caller's RemoteCoreSummaryInfo travels in the
        /// request body.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/cores/agentRepositoryRelationshipsByCoreInfo", Method = "PUT" )]
        [Description( "Gets the repositories for replicated agents." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByCoreInfo( RemoteCoreSummaryInfo coreInfo );

        /// <summary>
        /// Receives the same compile-time obsolete treatment as GetAgentRepositoryRelationships;
        /// its demand-style replacement with a core info body follows.
        /// </summary>
        [Obsolete( "This method actually is not supported and there is only for compatibility purposes (6.1.3). Please use newer method instead of", error: true )]
        [WebGet( UriTemplate = "slave/cores/agentRepositoryRelationshipsByDemand" )]
        [Description( "Old method. Gets the repositories for replicated agents." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemand();

        /// <summary>
        /// The demand-style version of GetAgentRepositoryRelationshipsByCoreInfo, which also uses
        /// PUT so the core info can be sent.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/cores/agentRepositoryRelationshipsByDemandByCoreInfo", Method = "PUT" )]
        [Description( "Gets the repositories for replicated agents." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemandByCoreInfo( RemoteCoreSummaryInfo coreInfo );

        /// <summary>
        /// Returns the Guid used as sessionId by the direct O3E calls below, whose routes sit under
        /// the directreplication prefix or the slave/agents prefix.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/directreplicationsessions/new", Method = "POST" )]
        [Description( "Starts a direct O3E to O3E replication session with a target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Guid StartNewO3EDirectVolumeImageReplicationSession( StartO3EDirectVolumeImageReplicationSessionRequest request );

        /// <summary>
        /// Like NegotiateMissingRecords, a single POST carries a request stream from the source and
        /// a response stream from the target, here for O3E traffic.
        /// </summary>
        [WebInvoke( UriTemplate = "directreplication/slave/{agentId}/{jobId}/{sessionId}/o3edata", Method = "POST" )]
        [Description( "Interal transport method used to implement communication between remote O3E servers" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void O3EDirectNegotiateData( string agentId, string jobId, string sessionId, [RequestStream]Stream requestFromMaster, [ResponseStream] Stream responseFromSlave );

        /// <summary>
        /// A GET addressed by agent, job and session that returns an O3ERemoteConnectionDescription
        /// for the agent's repository.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/{jobId}/{sessionId}/repoconnectiondescription" )]
        [Description( "Gets information about remote repository connection given agent in protected to" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        O3ERemoteConnectionDescription GetRemoteAgentRepositoryConnectionDescription( string agentId, string jobId, string sessionId );

        /// <summary>
        /// The bitmap is sent raw as the request stream, and the call returns nothing.
        /// </summary>
        [WebInvoke( UriTemplate = "directreplication/slave/{agentId}/{jobId}/{sessionId}/bitmap", Method = "POST" )]
        [Description( "Explicitly sets volume snapshot bitmap" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void SendSnapshotIndividualBitmap( string agentId, string jobId, string sessionId, [RequestStream]Stream bitmap );

        /// <summary>
        /// Uses the same directreplication path as the o3edata and bitmap routes minus their final
        /// segment, and its body is a RemoteSnapshotFileScidInfo object rather than a stream.
        /// </summary>
        [WebInvoke( UriTemplate = "directreplication/slave/{agentId}/{jobId}/{sessionId}", Method = "POST" )]
        [Description( "Explicitly sets volume snapshot file SCID that was created on source core" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void SendSnapshotFileScid( string agentId, string jobId, string sessionId, RemoteSnapshotFileScidInfo scid );

        /// <summary>
        /// The read counterpart for the same session, routed under the slave/agents prefix and
        /// returning an O3ERemoteSnapshotFileInfo.
        /// </summary>
        [WebGet( UriTemplate = "slave/agents/{agentId}/{jobId}/{sessionId}/fileinfo" )]
        [Description( "Gets O3E volume snapshot info" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo( string agentId, string jobId, string sessionId );

        /// <summary>
        /// Needs no pairing, which sets it apart from the certificate-authenticated listings, yet
        /// it returns the same RemoteCoreSummaryInfo type as the pairing calls.
        /// </summary>
        [WebGet( UriTemplate = "slave/cores/noPairingSummaryInfo" )]
        [Description( "Provides current target core summary information to a source core without actually establishing pairing between them" )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        RemoteCoreSummaryInfo GetCoreSummaryInfo();

        /// <summary>
        /// Returns the Guid that EndRecoveryPointMetadataReplicationSession takes as its sessionId.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/sessions/metadata/new", Method = "POST" )]
        [Description( "Starts a recovery point metadata replication session with a target core." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        Guid StartNewRecoveryPointMetadataReplicationSession( StartRecoveryPointMetadataReplicationSessionRequest request );

        /// <summary>
        /// Besides the sessionId from StartNewRecoveryPointMetadataReplicationSession, this takes a
        /// parentSessionId segment. commit, in text form, decides whether the metadata entry is
        /// kept.
        /// </summary>
        [WebInvoke( UriTemplate = "slave/metadata/{agentId}/{jobId}/{sessionId}/{parentSessionId}?commit={commit}", Method = "DELETE" )]
        [Description( "Ends the recovery point metadata replication session, optionally committing the transferred metadata entry." )]
        [FaultContract( typeof( WCFClientBase.ServerError ) )]
        void EndRecoveryPointMetadataReplicationSession( string agentId, string jobId, string sessionId, string parentSessionId, string commit );
    }
}
