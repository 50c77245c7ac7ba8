/*
 * Fetches the full metadata or the summary metadata of one agent by its id. Each of the four
 * operations comes in up to four shapes: blocking, task-returning, ETag-conditional blocking, and
 * ETag-conditional task-returning. Each method builds a relative URI template with the encoded
 * agent id, to be bound against the client's base Uri, and also a positional argument list holding
 * the raw id. When DoInMemoryCalls is set, the plain and Start shapes dispatch by contract and
 * operation name instead of issuing an HTTP GET, while the ETag shapes always go over HTTP. Every
 * call is bracketed by a StartMark/EndMark pair on the current WebPerformanceLogger under a
 * per-call tag.
 */
namespace Replay.Core.Client {
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ServiceModel;
	using System.Threading.Tasks;
	using System.Web;
	using WCFClientBase;
	using Replay.Common.Contracts.Metadata;
	using Replay.Core.Contracts.Agents;
	using Replay.Profiling;
	
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient {
		
		/// <summary>
		/// Blocking fetch of the full metadata; returns whatever the chosen execution path
		/// deserializes as AgentMetadata.
		/// </summary>
		public AgentMetadata GetAgentMetadataById(string agentId) {
			// The template is relative, so BindByName later joins it onto this.Uri. For example,
			// an id that ParameterEncoder.Encode leaves unchanged, such as a1, gives the base
			// address followed by a1/metadata.
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata");
			NameValueCollection parameters = new NameValueCollection();
			// The key must match the {agentId} placeholder name for BindByName to fill it, and the
			// value is encoded before it goes into the URI.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			// The in-memory path takes the raw, unencoded id because no URI is involved there; its
			// position must match the operation's parameter order.
			parameterObjects.Add(agentId);
			// Both branches set up identical timing. Only the execution call differs: a named
			// in-memory operation versus an HTTP GET on the bound URI.
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID tag is made only when the current logger is the
				// WebPerformanceLoggerImplementation type; any other logger gets an empty tag. The
				// same tag value must reach both StartMark and EndMark.
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The label names the contract operation, not the URI. So in-memory and HTTP
				// executions of the same operation are timed under one name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
				{
					// Contract name and operation name are passed as strings, so renaming the
					// contract or its method requires editing these literals as well.
					AgentMetadata result = this.ExecuteInMemoryServiceCall<AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataById", parameterObjects);
					performanceLogger.EndMark(tag);
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
				{
					// BindByName produces the absolute request URI, and the GET result is returned
					// as AgentMetadata once EndMark has run.
					AgentMetadata result = this.ExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Task-returning form of GetAgentMetadataById. The mark is opened immediately, and it is
		/// closed only when the returned task completes.
		/// </summary>
		public Task<AgentMetadata> StartGetAgentMetadataById(string agentId) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
				{
					Task<AgentMetadata> result = this.StartExecuteInMemoryServiceCall<AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataById", parameterObjects);
					// With default options, ContinueWith runs the continuation whether the task
					// succeeds, faults or is canceled. The lambda captures the local logger and
					// tag, so it closes the same mark even if WebPerformanceLogger.Current later
					// returns something else.
					result.ContinueWith((Task<AgentMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					// The original task is returned, not the continuation. Callers therefore see
					// its result and exceptions directly, and EndMark may run before, after or
					// alongside their own continuations.
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
				{
					Task<AgentMetadata> result = this.StartExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					result.ContinueWith((Task<AgentMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			}
		}
		
		/// <summary>
		/// ETag-conditional fetch that always goes over HTTP and ignores DoInMemoryCalls. The
		/// knownETag is passed through to ExecuteServiceCall, which wraps the outcome in a
		/// CachedResponse.
		/// </summary>
		public CachedResponse<AgentMetadata> CachedGetAgentMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			// The timing label is the same one used by the unconditional GetAgentMetadataById, so
			// conditional and plain calls are grouped together in the logger.
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
			{
				// This is the three-argument ExecuteServiceCall overload. Its generic argument is
				// the payload type, and it returns CachedResponse<AgentMetadata> rather than the
				// bare payload.
				CachedResponse<AgentMetadata> result = this.ExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task-returning counterpart of CachedGetAgentMetadataById, also HTTP only, with the mark
		/// closed by a continuation.
		/// </summary>
		public Task<CachedResponse<AgentMetadata>> StartCachedGetAgentMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataById()");
			{
				Task<CachedResponse<AgentMetadata>> result = this.StartExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				// The continuation only ends the timing mark; it neither inspects nor alters the
				// CachedResponse.
				result.ContinueWith((Task<CachedResponse<AgentMetadata>> t) => {
					performanceLogger.EndMark(tag);
					return;
				});
				// The caller receives the service task itself, so faults and cancellation
				// propagate unchanged.
				return result;
			}
		}
		
		/// <summary>
		/// Same shape as GetAgentMetadataById, but it targets the cachedmetadata route and the
		/// GetCachedAgentMetadataById operation. Both the URI path and the in-memory operation name
		/// must change together.
		/// </summary>
		public AgentMetadata GetCachedAgentMetadataById(string agentId) {
			// Only the path segment distinguishes this route from {agentId}/metadata; the payload
			// type is still AgentMetadata.
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
				{
					// The operation name here must match the one in the StartMark label, or
					// timings are reported under the wrong operation.
					AgentMetadata result = this.ExecuteInMemoryServiceCall<AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedAgentMetadataById", parameterObjects);
					performanceLogger.EndMark(tag);
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
				{
					AgentMetadata result = this.ExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Task-returning form of GetCachedAgentMetadataById; the branching and mark handling are
		/// identical to StartGetAgentMetadataById.
		/// </summary>
		public Task<AgentMetadata> StartGetCachedAgentMetadataById(string agentId) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
				{
					// The in-memory task is returned as is, and the mark closes when it reaches
					// any final state.
					Task<AgentMetadata> result = this.StartExecuteInMemoryServiceCall<AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedAgentMetadataById", parameterObjects);
					result.ContinueWith((Task<AgentMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
				{
					Task<AgentMetadata> result = this.StartExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					result.ContinueWith((Task<AgentMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			}
		}
		
		/// <summary>
		/// ETag-conditional fetch on the cachedmetadata route, HTTP only, regardless of
		/// DoInMemoryCalls.
		/// </summary>
		public CachedResponse<AgentMetadata> CachedGetCachedAgentMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
			{
				// knownETag is forwarded to ExecuteServiceCall unchanged, and the result is the
				// CachedResponse wrapper.
				CachedResponse<AgentMetadata> result = this.ExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task-returning ETag-conditional fetch on the cachedmetadata route.
		/// </summary>
		public Task<CachedResponse<AgentMetadata>> StartCachedGetCachedAgentMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentMetadataById()");
			{
				// The URI is bound before the mark's task starts, so a binding exception is thrown
				// synchronously after StartMark has already run.
				Task<CachedResponse<AgentMetadata>> result = this.StartExecuteServiceCall<AgentMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				result.ContinueWith((Task<CachedResponse<AgentMetadata>> t) => {
					performanceLogger.EndMark(tag);
					return;
				});
				return result;
			}
		}
		
		/// <summary>
		/// Blocking fetch of the summary form, which deserializes into AgentSummaryMetadata instead
		/// of AgentMetadata.
		/// </summary>
		public AgentSummaryMetadata GetAgentSummaryMetadataById(string agentId) {
			// The summary route appends /summary under the metadata segment, for example
			// a1/metadata/summary for id a1 if Encode leaves it unchanged.
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
				{
					// The generic argument must match the operation's return type,
					// AgentSummaryMetadata, or the in-memory result cannot be typed correctly.
					AgentSummaryMetadata result = this.ExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryMetadataById", parameterObjects);
					performanceLogger.EndMark(tag);
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
				{
					AgentSummaryMetadata result = this.ExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Task-returning form of GetAgentSummaryMetadataById, with the same in-memory and HTTP
		/// split.
		/// </summary>
		public Task<AgentSummaryMetadata> StartGetAgentSummaryMetadataById(string agentId) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
				{
					Task<AgentSummaryMetadata> result = this.StartExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryMetadataById", parameterObjects);
					result.ContinueWith((Task<AgentSummaryMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
				{
					// The HTTP branch binds the same summary template used by the blocking and
					// cached variants.
					Task<AgentSummaryMetadata> result = this.StartExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					result.ContinueWith((Task<AgentSummaryMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			}
		}
		
		/// <summary>
		/// ETag-conditional summary fetch over HTTP only; its timing label matches the
		/// unconditional summary operation.
		/// </summary>
		public CachedResponse<AgentSummaryMetadata> CachedGetAgentSummaryMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
			{
				// The result wraps AgentSummaryMetadata in CachedResponse, keyed on the supplied
				// knownETag.
				CachedResponse<AgentSummaryMetadata> result = this.ExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task-returning, ETag-conditional summary fetch; the continuation ends the mark on
		/// completion of any kind.
		/// </summary>
		public Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetAgentSummaryMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/metadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataById()");
			{
				// The service task is returned directly, and its continuation is not awaited by
				// callers.
				Task<CachedResponse<AgentSummaryMetadata>> result = this.StartExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				result.ContinueWith((Task<CachedResponse<AgentSummaryMetadata>> t) => {
					performanceLogger.EndMark(tag);
					return;
				});
				return result;
			}
		}
		
		/// <summary>
		/// Blocking fetch of summary metadata from the cachedmetadata/summary route, dispatched in
		/// memory when DoInMemoryCalls is set.
		/// </summary>
		public AgentSummaryMetadata GetCachedAgentSummaryMetadataById(string agentId) {
			// This route combines the cachedmetadata segment with /summary, so the path and the
			// operation name GetCachedAgentSummaryMetadataById must stay in step.
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
				{
					// The raw agentId in parameterObjects is the only argument passed to the named
					// in-memory operation.
					AgentSummaryMetadata result = this.ExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedAgentSummaryMetadataById", parameterObjects);
					performanceLogger.EndMark(tag);
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
				{
					AgentSummaryMetadata result = this.ExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Task-returning form of GetCachedAgentSummaryMetadataById, mirroring the other Start
		/// methods.
		/// </summary>
		public Task<AgentSummaryMetadata> StartGetCachedAgentSummaryMetadataById(string agentId) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			if (this.DoInMemoryCalls) {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
				{
					// The continuation closes the mark on the captured logger once the in-memory
					// task finishes.
					Task<AgentSummaryMetadata> result = this.StartExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedAgentSummaryMetadataById", parameterObjects);
					result.ContinueWith((Task<AgentSummaryMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			} else {
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
				{
					Task<AgentSummaryMetadata> result = this.StartExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET");
					result.ContinueWith((Task<AgentSummaryMetadata> t) => {
						performanceLogger.EndMark(tag);
						return;
					});
					return result;
				}
			}
		}
		
		/// <summary>
		/// ETag-conditional fetch on the cachedmetadata/summary route; like every CachedGet method,
		/// it skips the in-memory path.
		/// </summary>
		public CachedResponse<AgentSummaryMetadata> CachedGetCachedAgentSummaryMetadataById(string agentId, string knownETag) {
			UriTemplate uriTemplate = new UriTemplate("{agentId}/cachedmetadata/summary");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> parameterObjects = new List<object>();
			parameterObjects.Add(agentId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
			{
				// knownETag goes to the three-argument ExecuteServiceCall, and EndMark runs after
				// the call returns, before the result is handed back.
				CachedResponse<AgentSummaryMetadata> result = this.ExecuteServiceCall<AgentSummaryMetadata>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return result;
			}
		}
	}
}
