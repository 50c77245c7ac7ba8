/*
 * Client proxy methods for the replication service: volume-image session ending, commit polling,
 * transferred-block streams, remote replication jobs and metadata updates. Each method builds a
 * relative URI template with encoded bound values for the HTTP path. It also builds a raw argument
 * list, in operation-parameter order, for the in-memory path, and DoInMemoryCalls picks which of
 * the two a call takes. Most calls are wrapped in a performance mark from
 * WebPerformanceLogger.Current, labelled "WCF" with the contract operation name. Methods returning
 * Task or Task<T> hand back the underlying call's task. The four transferred-block reads skip both
 * the in-memory branch and the marks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Http;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Jobs;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient
	{
		/// <summary>
		/// Task-returning call whose in-memory operation is EndVolumeImageReplicationSession; over
		/// HTTP it is a DELETE on the session resource. commit travels as a query-string value
		/// rather than a path segment.
		/// </summary>
		public Task StartEndVolumeImageReplicationSession(string agentId, string jobId, string sessionId, string commit)
		{
			// Example: with agentId "a1", jobId "j2", sessionId "s3" and commit "true", each
			// encoding to itself, BindByName yields slave/a1/j2/s3?commit=true resolved against
			// this.Uri.
			UriTemplate template = new UriTemplate("slave/" + "{agentId}" + "/" + "{jobId}" + "/" + "{sessionId}" + "?commit={commit}");

			// Values bound into the template pass through ParameterEncoder first, and each key
			// added here must match a brace name in the template string above.
			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));
			boundParameters.Add("commit", ParameterEncoder.Encode(commit));

			// The in-memory path gets the raw, unencoded arguments. Only a list is passed, with no
			// names, so their order must follow the contract operation's parameter order.
			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(jobId);
			methodArguments.Add(sessionId);
			methodArguments.Add(commit);

			// DoInMemoryCalls selects in-process dispatch by contract interface name and operation
			// name instead of an HTTP request to the bound URI; both branches wrap the call in the
			// same mark handling.
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				// A fresh GUID becomes the mark id only when the current logger is a
				// WebPerformanceLoggerImplementation; for any other logger the id is an empty
				// string. The same id is later passed to EndMark, pairing the two calls.
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label names the contract operation, EndVolumeImageReplicationSession, not
				// this method's own name.
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndVolumeImageReplicationSession()");

				var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "EndVolumeImageReplicationSession", methodArguments);
				// EndMark is attached as a continuation with default options, so it runs whether
				// the task succeeded, faulted or was cancelled. The original task, not the
				// continuation, is returned, so callers observe the call's own outcome.
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndVolumeImageReplicationSession()");

				// Over HTTP the session is ended with a DELETE on the bound URI, which also
				// carries the commit query value.
				var task = this.StartExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "DELETE");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}

		/// <summary>
		/// Fetches a session's transferred-block data synchronously from
		/// slave/sessions/{sessionId}/transferredblocks. It has no in-memory branch and records no
		/// performance mark, so it issues an HTTP GET even when DoInMemoryCalls is set.
		/// </summary>
		public Stream GetVolumeImageTransferredBlocks(string sessionId)
		{
			UriTemplate template = new UriTemplate("slave/sessions/" + "{sessionId}" + "/transferredblocks");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(sessionId);

			// The result type here is Stream, not a deserialized contract object.
			return this.StreamExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "GET");
		}

		/// <summary>
		/// Task-returning form of GetVolumeImageTransferredBlocks: same route and GET verb, and
		/// likewise always over HTTP without a performance mark.
		/// </summary>
		public Task<Stream> StartGetVolumeImageTransferredBlocks(string sessionId)
		{
			UriTemplate template = new UriTemplate("slave/sessions/" + "{sessionId}" + "/transferredblocks");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(sessionId);

			return this.StartStreamExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "GET");
		}

		/// <summary>
		/// Reads transferred blocks identified by agent, volume driver and epoch rather than by
		/// session, all three as path segments. For example, "a1", "v2" and "7", each encoding to
		/// itself, bind to slave/a1/v2/7/transferredblocks. epochNumber stays a string and is bound
		/// as is, with no numeric parsing here.
		/// </summary>
		public Stream GetTransferredBlocksForParticularVolumeImage(string agentId, string volumeDriverId, string epochNumber)
		{
			UriTemplate template = new UriTemplate("slave/" + "{agentId}" + "/" + "{volumeDriverId}" + "/" + "{epochNumber}" + "/transferredblocks");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("volumeDriverId", ParameterEncoder.Encode(volumeDriverId));
			boundParameters.Add("epochNumber", ParameterEncoder.Encode(epochNumber));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(volumeDriverId);
			methodArguments.Add(epochNumber);

			return this.StreamExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "GET");
		}

		/// <summary>
		/// Task-returning form of GetTransferredBlocksForParticularVolumeImage, with the same
		/// template and GET, over HTTP only and unmarked.
		/// </summary>
		public Task<Stream> StartGetTransferredBlocksForParticularVolumeImage(string agentId, string volumeDriverId, string epochNumber)
		{
			UriTemplate template = new UriTemplate("slave/" + "{agentId}" + "/" + "{volumeDriverId}" + "/" + "{epochNumber}" + "/transferredblocks");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("volumeDriverId", ParameterEncoder.Encode(volumeDriverId));
			boundParameters.Add("epochNumber", ParameterEncoder.Encode(epochNumber));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(volumeDriverId);
			methodArguments.Add(epochNumber);

			return this.StartStreamExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "GET");
		}

		/// <summary>
		/// Blocking call that begins ending a session. Its slave/start/ prefix is what separates
		/// its route from the plain slave/{agentId}/{jobId}/{sessionId} route of
		/// EndVolumeImageReplicationSession, since both use DELETE with the same four values.
		/// </summary>
		public void StartEndingVolumeImageReplicationSession(string agentId, string jobId, string sessionId, string commit)
		{
			// Example: "a1", "j2", "s3" and "true" bind to slave/start/a1/j2/s3?commit=true when
			// each encodes to itself.
			UriTemplate template = new UriTemplate("slave/start/" + "{agentId}" + "/" + "{jobId}" + "/" + "{sessionId}" + "?commit={commit}");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));
			boundParameters.Add("commit", ParameterEncoder.Encode(commit));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(jobId);
			methodArguments.Add(sessionId);
			methodArguments.Add(commit);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartEndingVolumeImageReplicationSession()");

				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartEndingVolumeImageReplicationSession", methodArguments);
				// The mark closes synchronously once the in-memory call returns, rather than
				// through a continuation as in the task-returning methods.
				logger.EndMark(performanceMarkId);

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartEndingVolumeImageReplicationSession()");

				this.ExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "DELETE");
				logger.EndMark(performanceMarkId);

			}
		}

		/// <summary>
		/// Task-returning form of StartEndingVolumeImageReplicationSession, with the same route,
		/// verb, operation name and mark label; EndMark is attached as a continuation.
		/// </summary>
		public Task StartStartEndingVolumeImageReplicationSession(string agentId, string jobId, string sessionId, string commit)
		{
			UriTemplate template = new UriTemplate("slave/start/" + "{agentId}" + "/" + "{jobId}" + "/" + "{sessionId}" + "?commit={commit}");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));
			boundParameters.Add("commit", ParameterEncoder.Encode(commit));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(jobId);
			methodArguments.Add(sessionId);
			methodArguments.Add(commit);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartEndingVolumeImageReplicationSession()");

				// The operation name matches the blocking method's, so both forms reach the same
				// contract operation in memory.
				var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartEndingVolumeImageReplicationSession", methodArguments);
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartEndingVolumeImageReplicationSession()");

				var task = this.StartExecuteServiceCall(template.BindByName(this.Uri, boundParameters), "DELETE");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}

		/// <summary>
		/// Polls a session's commit process and returns its status. Over HTTP this is a POST with
		/// no request object, with all three identifiers in the path under slave/poke/.
		/// </summary>
		public PokeVolumeImageCommittingProcessStatus PokeVolumeImageCommittingProcess(string agentId, string jobId, string sessionId)
		{
			// Example: "a1", "j2" and "s3" give slave/poke/a1/j2/s3 when each encodes to itself;
			// there is no query part.
			UriTemplate template = new UriTemplate("slave/poke/" + "{agentId}" + "/" + "{jobId}" + "/" + "{sessionId}");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(jobId);
			methodArguments.Add(sessionId);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.PokeVolumeImageCommittingProcess()");

				// The type argument names the result expected back,
				// PokeVolumeImageCommittingProcessStatus, in both the in-memory and HTTP branches.
				var returnValue = this.ExecuteInMemoryServiceCall<PokeVolumeImageCommittingProcessStatus>("Replay.Core.Contracts.Replication.IReplicationCommunication", "PokeVolumeImageCommittingProcess", methodArguments);
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.PokeVolumeImageCommittingProcess()");

				var returnValue = this.ExecuteServiceCall<PokeVolumeImageCommittingProcessStatus>(template.BindByName(this.Uri, boundParameters), "POST");
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
		}

		/// <summary>
		/// Task-returning form of PokeVolumeImageCommittingProcess; the returned task yields the
		/// same status type.
		/// </summary>
		public Task<PokeVolumeImageCommittingProcessStatus> StartPokeVolumeImageCommittingProcess(string agentId, string jobId, string sessionId)
		{
			UriTemplate template = new UriTemplate("slave/poke/" + "{agentId}" + "/" + "{jobId}" + "/" + "{sessionId}");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			boundParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			boundParameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(jobId);
			methodArguments.Add(sessionId);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.PokeVolumeImageCommittingProcess()");

				var task = this.StartExecuteInMemoryServiceCall<PokeVolumeImageCommittingProcessStatus>("Replay.Core.Contracts.Replication.IReplicationCommunication", "PokeVolumeImageCommittingProcess", methodArguments);
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.PokeVolumeImageCommittingProcess()");

				var task = this.StartExecuteServiceCall<PokeVolumeImageCommittingProcessStatus>(template.BindByName(this.Uri, boundParameters), "POST");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}

		/// <summary>
		/// Starts a replication job from a request object and returns the Guid the service
		/// produces. The route has no placeholders, so boundParameters stays empty and BindByName
		/// only resolves the fixed path against this.Uri.
		/// </summary>
		public Guid StartRemoteReplicationJob(RemoteReplicationJobRequest remoteReplicationJobRequest)
		{
			UriTemplate template = new UriTemplate("slave/agents/replicationJob/start");

			NameValueCollection boundParameters = new NameValueCollection();

			List<object> methodArguments = new List<object>();
			// The request is the only argument. In memory it travels in the argument list, while
			// over HTTP it is sent as the POST body.
			methodArguments.Add(remoteReplicationJobRequest);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartRemoteReplicationJob()");

				var returnValue = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartRemoteReplicationJob", methodArguments);
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartRemoteReplicationJob()");

				// Type arguments are given result first, then body: a Guid comes back and a
				// RemoteReplicationJobRequest goes out.
				var returnValue = this.ExecuteServiceCall<Guid, RemoteReplicationJobRequest>(template.BindByName(this.Uri, boundParameters), remoteReplicationJobRequest, "POST");
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
		}

		/// <summary>
		/// Task-returning form of StartRemoteReplicationJob; it posts the same body, and the task
		/// yields the Guid.
		/// </summary>
		public Task<Guid> StartStartRemoteReplicationJob(RemoteReplicationJobRequest remoteReplicationJobRequest)
		{
			UriTemplate template = new UriTemplate("slave/agents/replicationJob/start");

			NameValueCollection boundParameters = new NameValueCollection();

			List<object> methodArguments = new List<object>();
			methodArguments.Add(remoteReplicationJobRequest);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartRemoteReplicationJob()");

				var task = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartRemoteReplicationJob", methodArguments);
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartRemoteReplicationJob()");

				var task = this.StartExecuteServiceCall<Guid, RemoteReplicationJobRequest>(template.BindByName(this.Uri, boundParameters), remoteReplicationJobRequest, "POST");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}

		/// <summary>
		/// Sends a sync request for a replication job and returns the BackgroundJobInfo the service
		/// answers with. It uses the same body-only POST pattern as StartRemoteReplicationJob.
		/// </summary>
		public BackgroundJobInfo SyncRemoteReplicationJob(RemoteSyncReplicationJobRequest requestSync)
		{
			// The sync and start routes differ only in their last segment.
			UriTemplate template = new UriTemplate("slave/agents/replicationJob/sync");

			NameValueCollection boundParameters = new NameValueCollection();

			List<object> methodArguments = new List<object>();
			methodArguments.Add(requestSync);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncRemoteReplicationJob()");

				var returnValue = this.ExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SyncRemoteReplicationJob", methodArguments);
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncRemoteReplicationJob()");

				var returnValue = this.ExecuteServiceCall<BackgroundJobInfo, RemoteSyncReplicationJobRequest>(template.BindByName(this.Uri, boundParameters), requestSync, "POST");
				logger.EndMark(performanceMarkId);
				return returnValue;

			}
		}

		/// <summary>
		/// Task-returning form of SyncRemoteReplicationJob; the task yields the BackgroundJobInfo.
		/// </summary>
		public Task<BackgroundJobInfo> StartSyncRemoteReplicationJob(RemoteSyncReplicationJobRequest requestSync)
		{
			UriTemplate template = new UriTemplate("slave/agents/replicationJob/sync");

			NameValueCollection boundParameters = new NameValueCollection();

			List<object> methodArguments = new List<object>();
			methodArguments.Add(requestSync);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncRemoteReplicationJob()");

				var task = this.StartExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SyncRemoteReplicationJob", methodArguments);
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncRemoteReplicationJob()");

				var task = this.StartExecuteServiceCall<BackgroundJobInfo, RemoteSyncReplicationJobRequest>(template.BindByName(this.Uri, boundParameters), requestSync, "POST");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}

		/// <summary>
		/// Requests a metadata update for one agent: agentId is a path segment, the request object
		/// is the POST body, and no result is read back. In memory both go in the argument list,
		/// agentId first, matching the method's parameter order.
		/// </summary>
		public void StartMetadataUpdate(string agentId, StartMetadataUpdateRequest metadataUpdateRequest)
		{
			// Example: agentId "a1" gives slave/agents/a1/metadataUpdate when it encodes to
			// itself.
			UriTemplate template = new UriTemplate("slave/agents/" + "{agentId}" + "/metadataUpdate");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(metadataUpdateRequest);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdate()");

				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartMetadataUpdate", methodArguments);
				logger.EndMark(performanceMarkId);

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdate()");

				// Only the body type is given as a type argument here, since no result is read.
				this.ExecuteServiceCall<StartMetadataUpdateRequest>(template.BindByName(this.Uri, boundParameters), metadataUpdateRequest, "POST");
				logger.EndMark(performanceMarkId);

			}
		}

		/// <summary>
		/// Task-returning form of StartMetadataUpdate. The task carries no result, and EndMark runs
		/// when it completes in either branch.
		/// </summary>
		public Task StartStartMetadataUpdate(string agentId, StartMetadataUpdateRequest metadataUpdateRequest)
		{
			UriTemplate template = new UriTemplate("slave/agents/" + "{agentId}" + "/metadataUpdate");

			NameValueCollection boundParameters = new NameValueCollection();
			boundParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<object> methodArguments = new List<object>();
			methodArguments.Add(agentId);
			methodArguments.Add(metadataUpdateRequest);

			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdate()");

				var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartMetadataUpdate", methodArguments);
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var performanceMarkId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(performanceMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdate()");

				var task = this.StartExecuteServiceCall<StartMetadataUpdateRequest>(template.BindByName(this.Uri, boundParameters), metadataUpdateRequest, "POST");
				task.ContinueWith(t => logger.EndMark(performanceMarkId));
				return task;

			}
		}
	}
}
