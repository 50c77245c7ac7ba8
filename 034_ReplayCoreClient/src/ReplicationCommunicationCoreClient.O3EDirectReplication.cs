/*
 * Implements client calls for direct volume image replication between cores. Each method binds a
 * relative URI template against the base Uri and sends an HTTP request; some methods instead, when
 * DoInMemoryCalls is set, dispatch the same contract operation inside the process by interface and
 * method name. Path values go into a NameValueCollection through ParameterEncoder.Encode, while
 * the raw arguments are kept in a list for the in-memory route. Most calls open a
 * WebPerformanceLogger mark before the request and close it afterwards, either synchronously or in
 * a task continuation. Most operations have a blocking form and a Start form that returns a Task,
 * plus cached forms that take a known ETag and stream forms that send HttpContent.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Replay.Core.Client;
    using Replay.Core.Contracts.Replication;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using WCFClientBase;
    using Replay.Profiling;
    using Replay.Core.Contracts.O3E.Phantom;
    using Microsoft.Http;
    using System.IO;

		public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient
		{

			/// <summary>
			/// Returns a promise that an agent/repository relationship collection will be available.
			/// </summary>
			/// <returns>A promise that agent/repository relationship collection will be available.</returns>
			/// <remarks>
			/// This call is used by the core agent to get a list of agent/repository relationship collections that it should use for replication.
			/// In other words, which jobs should this agent process.
			/// </remarks>
			public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByDemand()
			{
				// The template has no placeholders, so the parameter collection stays empty and
				// binds to a fixed path under Uri. When DoInMemoryCalls is set, the HTTP request
				// is skipped and the empty argument list goes to the in-memory dispatcher instead.
				UriTemplate template = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemand");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				if(DoInMemoryCalls)				{					var inMemoryPerformenceLogger = WebPerformanceLogger.Current;
					// A fresh GUID tag is made only when the current logger is a
					// WebPerformanceLoggerImplementation, so concurrent calls get distinct marks
					// that pair each StartMark with its own EndMark. For any other logger the tag
					// is string.Empty.
					string inMemoryPerformanceLogTag = inMemoryPerformenceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					// The operation is named by contract interface and method name rather than by
					// URI. EndMark is attached as a continuation, which by default runs whether
					// the task completes, faults or is cancelled. The original task, not the
					// continuation, is returned, so callers see its result or exception.
					inMemoryPerformenceLogger.StartMark(inMemoryPerformanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");					Task<AgentRepositoryRelationshipCollection> task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByDemand",
						parameterValues);					task.ContinueWith(t => inMemoryPerformenceLogger.EndMark(inMemoryPerformanceLogTag));					return task;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The mark label is the same string on both routes, so in-memory and HTTP timings
				// are logged under one contract operation name.
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");
				// Issues a GET with no body. The mark closes in a continuation once the request
				// task finishes, and the caller is free to await or observe the returned task.
				Task<AgentRepositoryRelationshipCollection> executeTask = StartExecuteServiceCall<AgentRepositoryRelationshipCollection>(template.BindByName(Uri, parameters),"GET");				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}
			/// <summary>
			/// Caching request for the agent/repository relationship collection.
			/// </summary>
			/// <param name="knownETag">Known ETag, if the response is cached, than an HttpException with StatusCode: HttpStatusCode.NotModified is thrown.</param>
			/// <returns>The agent/repository relationship collection.</returns>
			/// <remarks>
			/// This call is used by the core agent to get a list of agent/repository relationship collections that it should use for replication.
			/// In other words, which jobs should this agent process.
			/// </remarks>
			public CachedResponse<AgentRepositoryRelationshipCollection> CachedGetAgentRepositoryRelationshipsByDemand(string knownETag)
			{
				// Unlike the uncached Start form, this method makes no DoInMemoryCalls check, so
				// the call always goes over HTTP.
				UriTemplate template = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemand");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");
				// Blocks until the response arrives, with knownETag passed alongside the GET. The
				// mark is ended on the calling thread right after the call returns, so its span
				// covers the whole blocking request.
				CachedResponse<AgentRepositoryRelationshipCollection> task = ExecuteServiceCall<AgentRepositoryRelationshipCollection>(template.BindByName(Uri, parameters),"GET", knownETag);				performanceLogger.EndMark(performanceLogTag);				return task;
			}

			/// <summary>
			/// Caching ASYNC request that an agent/repository relationship collection will be available.
			/// </summary>
			/// <param name="knownETag">Known ETag, if the response is cached, than an HttpException with StatusCode: HttpStatusCode.NotModified is thrown.</param>
			/// <returns>A promise that agent/repository relationship collection will be available.</returns>
			/// <remarks>
			/// This call is used by the core agent to get a list of agent/repository relationship collections that it should use for replication.
			/// In other words, which jobs should this agent process.
			/// </remarks>
			public Task<CachedResponse<AgentRepositoryRelationshipCollection>> StartCachedGetAgentRepositoryRelationshipsByDemand(string knownETag)
			{
				// Uses the same route and ETag handling as the blocking cached form, also with no
				// in-memory branch.
				UriTemplate template = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemand");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");
				// The task yields a CachedResponse wrapper rather than the bare collection.
				// EndMark runs in a continuation when the task completes in any state.
				Task<CachedResponse<AgentRepositoryRelationshipCollection>> executeTask = StartExecuteServiceCall<AgentRepositoryRelationshipCollection>(template.BindByName(Uri, parameters),"GET", knownETag);				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}

			/// <summary>
			/// Gets a collection of agent/repository relationships for the specified core.
			/// </summary>
			/// <param name="coreInfo">Information about the Core.</param>
			/// <returns>The agent/repository relationship collection.</returns>
			/// <remarks>
			/// This call is used by the core agent to get a list of agent/repository relationships that it should use for replication.
			/// In other words, which jobs should this core process.
			/// </remarks>
			public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemandByCoreInfo(RemoteCoreSummaryInfo coreInfo)
			{
				// coreInfo is added to the argument list for the in-memory route and is sent as
				// the request body on the HTTP route. The path itself has no placeholders.
				UriTemplate template = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemandByCoreInfo");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				parameterValues.Add(coreInfo);				if(DoInMemoryCalls)				{					var inMemoryPerformanceLogger = WebPerformanceLogger.Current;
					string performanceLogTag2 = inMemoryPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					// In-memory dispatch blocks and returns the service's value directly, and the
					// mark is closed right after on the same thread.
					inMemoryPerformanceLogger.StartMark(performanceLogTag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemandByCoreInfo()");					var returnValue = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByDemandByCoreInfo",
						parameterValues);					inMemoryPerformanceLogger.EndMark(performanceLogTag2);					return returnValue;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemandByCoreInfo()");
				// Sends coreInfo as the body of a PUT and returns the response typed as an
				// AgentRepositoryRelationshipCollection. The second type argument names the body
				// type.
				var returnValue2 = ExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreSummaryInfo>(template.BindByName(Uri, parameters), coreInfo, "PUT");				performanceLogger.EndMark(performanceLogTag);				return returnValue2;
			}
			/// <summary>
			/// Gets a promise that a collection of agent/repository relationships for the specified core will be available.
			/// </summary>
			/// <param name="coreInfo">Information about the Core.</param>
			/// <returns>A promise that the agent/repository relationship collection will be available asynchronously.</returns>
			/// <remarks>
			/// This call is used by the core agent to get a list of agent/repository relationships that it should use for replication.
			/// In other words, which jobs should this core process.
			/// </remarks>
			public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByDemandByCoreInfo(RemoteCoreSummaryInfo coreInfo)
			{
				// Asynchronous twin of the coreInfo call: it uses the same route, body and
				// in-memory argument list, but both routes hand back a task and close the mark in
				// a continuation.
				UriTemplate template = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemandByCoreInfo");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				parameterValues.Add(coreInfo);				if(DoInMemoryCalls)				{					var inMemoryPerformenceLogger = WebPerformanceLogger.Current;
					string inMemoryPerformanceLogTag = inMemoryPerformenceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					inMemoryPerformenceLogger.StartMark(inMemoryPerformanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemandByCoreInfo()");					Task<AgentRepositoryRelationshipCollection> task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByDemandByCoreInfo",
						parameterValues);					task.ContinueWith(t => inMemoryPerformenceLogger.EndMark(inMemoryPerformanceLogTag));					return task;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemandByCoreInfo()");
				// PUT with coreInfo as the body. Returning executeTask rather than the
				// ContinueWith result keeps the caller's task carrying the collection.
				Task<AgentRepositoryRelationshipCollection> executeTask = StartExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreSummaryInfo>(template.BindByName(Uri, parameters),coreInfo,"PUT");				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}
			/// <summary>
			/// Opens a direct replication session from a request object and returns its Guid, taken
			/// either from the in-memory service or from the HTTP response.
			/// </summary>
			public Guid StartNewO3EDirectVolumeImageReplicationSession(StartO3EDirectVolumeImageReplicationSessionRequest request)
			{
				// The request object is the single in-memory argument and the POST body on the
				// HTTP route. The path has no placeholders.
				UriTemplate template = new UriTemplate("slave/directreplicationsessions/new");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				parameterValues.Add(request);				if(DoInMemoryCalls)				{					var inMemoryPerformanceLogger = WebPerformanceLogger.Current;
					string performanceLogTag2 = inMemoryPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					inMemoryPerformanceLogger.StartMark(performanceLogTag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewO3EDirectVolumeImageReplicationSession()");					var returnValue = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartNewO3EDirectVolumeImageReplicationSession",
						parameterValues);					inMemoryPerformanceLogger.EndMark(performanceLogTag2);					return returnValue;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewO3EDirectVolumeImageReplicationSession()");
				// POSTs to the fixed session path, and the Guid comes back as the typed result of
				// the call.
				var returnValue2 = ExecuteServiceCall<Guid, StartO3EDirectVolumeImageReplicationSessionRequest>(template.BindByName(Uri, parameters), request, "POST");				performanceLogger.EndMark(performanceLogTag);				return returnValue2;
			}
			/// <summary>
			/// The leading Start marks the task-returning form, prefixed to an operation name that
			/// already begins with StartNew. The in-memory label and HTTP route match the blocking
			/// form.
			/// </summary>
			public Task<Guid> StartStartNewO3EDirectVolumeImageReplicationSession(StartO3EDirectVolumeImageReplicationSessionRequest request)
			{
				UriTemplate template = new UriTemplate("slave/directreplicationsessions/new");				var parameters = new NameValueCollection();				var parameterValues = new List<object>();				parameterValues.Add(request);				if(DoInMemoryCalls)				{					var inMemoryPerformenceLogger = WebPerformanceLogger.Current;
					string inMemoryPerformanceLogTag = inMemoryPerformenceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					inMemoryPerformenceLogger.StartMark(inMemoryPerformanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewO3EDirectVolumeImageReplicationSession()");					Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartNewO3EDirectVolumeImageReplicationSession",
						parameterValues);					task.ContinueWith(t => inMemoryPerformenceLogger.EndMark(inMemoryPerformanceLogTag));					return task;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewO3EDirectVolumeImageReplicationSession()");
				// Returns a Task of Guid, and the logging continuation does not change the value
				// the caller receives.
				Task<Guid> executeTask = StartExecuteServiceCall<Guid, StartO3EDirectVolumeImageReplicationSessionRequest>(template.BindByName(Uri, parameters),request,"POST");				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}
			/// <summary>
			/// Sends content to the session's o3edata path and returns the response as a Stream.
			/// This call has no in-memory branch and no performance mark.
			/// </summary>
			public Stream O3EDirectNegotiateData(string agentId, string jobId, string sessionId, HttpContent content)
			{
				// Each path segment is encoded before binding. For agent a1, job j2 and session
				// s3, the bound path reads directreplication/slave/a1/j2/s3/o3edata when the
				// encoder leaves such values unchanged.
				UriTemplate template = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}/o3edata");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				return StreamExecuteServiceCallWithContent(template.BindByName(Uri, parameters),"POST", content);
			}
			/// <summary>
			/// Task form that yields the response Stream from the POST, with path binding identical
			/// to the blocking form.
			/// </summary>
			public Task<Stream> StartO3EDirectNegotiateData(string agentId, string jobId, string sessionId, HttpContent content)
			{
				// BindByName matches placeholders by key, so the keys added here must spell
				// agentId, jobId and sessionId exactly as they appear in the template.
				UriTemplate template = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}/o3edata");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				return StartStreamExecuteServiceCallWithContent(template.BindByName(Uri, parameters),"POST", content);
			}
			/// <summary>
			/// Fetches the O3ERemoteConnectionDescription for one agent, job and session, either in
			/// process or by a GET on the repoconnectiondescription path.
			/// </summary>
			public O3ERemoteConnectionDescription GetRemoteAgentRepositoryConnectionDescription(string agentId, string jobId, string sessionId)
			{
				// The three identifiers fill the path placeholders in encoded form for HTTP and
				// are kept raw, in signature order, as the in-memory arguments.
				UriTemplate template = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/repoconnectiondescription");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				if(DoInMemoryCalls)				{					var inMemoryPerformanceLogger = WebPerformanceLogger.Current;
					string performanceLogTag2 = inMemoryPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					inMemoryPerformanceLogger.StartMark(performanceLogTag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");					var returnValue = ExecuteInMemoryServiceCall<O3ERemoteConnectionDescription>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRemoteAgentRepositoryConnectionDescription",
						parameterValues);					inMemoryPerformanceLogger.EndMark(performanceLogTag2);					return returnValue;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");
				// GET with no body, so the identifiers travel only in the path.
				var returnValue2 = ExecuteServiceCall<O3ERemoteConnectionDescription>(template.BindByName(Uri, parameters),"GET");				performanceLogger.EndMark(performanceLogTag);				return returnValue2;
			}
			/// <summary>
			/// Task form of the connection description lookup, with the same route and in-memory
			/// arguments as the blocking form.
			/// </summary>
			public Task<O3ERemoteConnectionDescription> StartGetRemoteAgentRepositoryConnectionDescription(string agentId, string jobId, string sessionId)
			{
				UriTemplate template = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/repoconnectiondescription");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				if(DoInMemoryCalls)				{					var inMemoryPerformenceLogger = WebPerformanceLogger.Current;
					string inMemoryPerformanceLogTag = inMemoryPerformenceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
					inMemoryPerformenceLogger.StartMark(inMemoryPerformanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");					Task<O3ERemoteConnectionDescription> task = StartExecuteInMemoryServiceCall<O3ERemoteConnectionDescription>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRemoteAgentRepositoryConnectionDescription",
						parameterValues);					task.ContinueWith(t => inMemoryPerformenceLogger.EndMark(inMemoryPerformanceLogTag));					return task;				}				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");
				// EndMark runs after the GET task ends in any state, and the returned task is the
				// request task itself.
				Task<O3ERemoteConnectionDescription> executeTask = StartExecuteServiceCall<O3ERemoteConnectionDescription>(template.BindByName(Uri, parameters),"GET");				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}
			/// <summary>
			/// Caching request the remote machine's connection description - i.e. connection hostname, ip address, port, etc.
			/// </summary>
			/// <param name="knownETag">Known ETag, if the response is cached, than an HttpException with StatusCode: HttpStatusCode.NotModified is thrown.</param>
			/// <returns>Remote machine's connection description.</returns>
			public CachedResponse<O3ERemoteConnectionDescription> CachedGetRemoteAgentRepositoryConnectionDescription(string agentId, string jobId, string sessionId, string knownETag)
			{
				// Uses the same path as the uncached lookup but has no in-memory branch, so it
				// always uses HTTP. knownETag is passed alongside the GET.
				UriTemplate template = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/repoconnectiondescription");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");
				// Blocks for the response and closes the mark before handing back the
				// CachedResponse.
				CachedResponse<O3ERemoteConnectionDescription> task = ExecuteServiceCall<O3ERemoteConnectionDescription>(template.BindByName(Uri, parameters),"GET", knownETag);				performanceLogger.EndMark(performanceLogTag);				return task;
			}

			/// <summary>
			/// Caching ASYNC request the remote machine's connection description - i.e. connection hostname, ip address, port, etc.
			/// </summary>
			/// <param name="knownETag">Known ETag, if the response is cached, than an HttpException with StatusCode: HttpStatusCode.NotModified is thrown.</param>
			/// <returns>Remote machine's connection description.</returns>
			public Task<CachedResponse<O3ERemoteConnectionDescription>> StartCachedGetRemoteAgentRepositoryConnectionDescription(string agentId, string jobId, string sessionId, string knownETag)
			{
				// Async cached lookup with identical path binding, always over HTTP.
				UriTemplate template = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/repoconnectiondescription");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				var performanceLogger = WebPerformanceLogger.Current;
				string performanceLogTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(performanceLogTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteAgentRepositoryConnectionDescription()");
				// The task's result is a CachedResponse wrapping the description, and the mark
				// ends when the task finishes.
				Task<CachedResponse<O3ERemoteConnectionDescription>> executeTask = StartExecuteServiceCall<O3ERemoteConnectionDescription>(template.BindByName(Uri, parameters),"GET", knownETag);				executeTask.ContinueWith(t => performanceLogger.EndMark(performanceLogTag));				return executeTask;
			}
			/// <summary>
			/// Posts a snapshot bitmap as HttpContent to the session's bitmap path. Nothing is
			/// returned, no mark is logged and there is no in-memory route.
			/// </summary>
			public void SendSnapshotIndividualBitmap(string agentId, string jobId, string sessionId, HttpContent content)
			{
				// Uses StreamExecuteServiceCall rather than the WithContent variant used for
				// o3edata, and any value that call produces is discarded.
				UriTemplate template = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}/bitmap");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				StreamExecuteServiceCall(template.BindByName(Uri, parameters),"POST", content);
			}
			/// <summary>
			/// Task form of the bitmap upload, which passes back the task from
			/// StartStreamExecuteServiceCall directly with no continuation attached.
			/// </summary>
			public Task StartSendSnapshotIndividualBitmap(string agentId, string jobId, string sessionId, HttpContent content)
			{
				// Path binding matches the blocking form, and the non-generic Task carries no
				// result to the caller.
				UriTemplate template = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}/bitmap");				var parameters = new NameValueCollection();				parameters.Add("agentId", ParameterEncoder.Encode(agentId));				parameters.Add("jobId", ParameterEncoder.Encode(jobId));				parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));				var parameterValues = new List<object>();				parameterValues.Add(agentId);				parameterValues.Add(jobId);				parameterValues.Add(sessionId);				return StartStreamExecuteServiceCall(template.BindByName(Uri, parameters),"POST", content);
			}
		}
}
