/*
 * Client-side agent operations that read an agent's summary, the agent descriptor list and a page
 * of agent details, and that store three kinds of metadata credentials for an agent. Each
 * operation binds a relative URI template against this.Uri using encoded parameters. When
 * DoInMemoryCalls is set, it instead dispatches an in-memory call named by contract interface and
 * operation; otherwise it sends an HTTP GET or POST through the ClientBase helpers. Every call
 * sits between a StartMark and an EndMark on the current WebPerformanceLogger, under one label per
 * operation. Plain methods close the mark inline, Start methods close it in a task continuation,
 * and Cached methods pass a known ETag and always take the HTTP path.
 */
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Agents;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Profiling;

namespace Replay.Core.Client
{
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
	{

		#region IAgentsManagement Members
		/// <summary>
		/// Starts an asynchronous, ETag-aware fetch of one page of agent details. startIndex and
		/// count stay strings and go into the query string, so startIndex "20" and count "10" give
		/// details/bulk?startIndex=20&amp;count=10 under this.Uri. There is no in-memory branch, so
		/// this request always goes through StartExecuteServiceCall, whatever DoInMemoryCalls
		/// holds.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentDetailsInfoCollection>> StartCachedGetAgentDetailsBulk(System.String startIndex, System.String count, System.String knownETag)
		{
			var uriTemplate = new System.UriTemplate("details/bulk?startIndex={startIndex}&count={count}");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// Each value passes through ParameterEncoder.Encode before binding. The collection
			// keys must match the names in braces in the template, because BindByName looks them
			// up by name.
			parameters.Add("startIndex", WCFClientBase.ParameterEncoder.Encode(startIndex));
			parameters.Add("count", WCFClientBase.ParameterEncoder.Encode(count));

			List<object> args = new List<object>();
			args.Add(startIndex);
			args.Add(count);

			var logger = Replay.Profiling.WebPerformanceLogger.Current;
			// A new GUID is generated only when the current logger is a
			// WebPerformanceLoggerImplementation; for any other logger no fresh identifier is
			// made. The same id goes to StartMark and EndMark so the two calls can be paired.
			var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");

			// BindByName resolves the relative template against this.Uri as the base address, and
			// knownETag goes along with the GET.
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDetailsInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			// ContinueWith with no options runs EndMark once the task finishes in any state:
			// completed, faulted or cancelled. The continuation task is discarded and the caller
			// gets the original task, so awaiting it does not wait for EndMark. The lambda
			// captures the local logger and id, so the mark ends on the logger read when the call
			// started.
			task.ContinueWith(t => logger.EndMark(id));
			return task;
		}
		/// <summary>
		/// Blocking fetch of one agent's summary, either in memory or by GET. For agentId "a1" the
		/// HTTP path is a1/summaryInfo under this.Uri.
		/// </summary>
		public Replay.Core.Contracts.Agents.AgentSummaryInfo GetAgentSummaryInfo(System.String agentId)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/summaryInfo");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			// args holds the arguments in this method's parameter order and is passed only to the
			// in-memory call; the HTTP branch carries agentId in the bound URI instead.
			List<object> args = new List<object>();
			args.Add(agentId);


			// DoInMemoryCalls is read on each call, so the transport is chosen per invocation and
			// not fixed when the client is built.
			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The same label is used by all four summary-info methods, so profiling output
				// groups them under one operation without telling transport or variant apart.
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");
				// The in-memory call is addressed by interface and operation name strings. Nothing
				// here checks these strings at compile time, so they must match the contract
				// exactly.
				var response = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryInfo", args);
				// EndMark runs only after the call returns; an exception from the call propagates
				// before this line is reached.
				logger.EndMark(id);
				return response;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");
				// Only the bound URI and the verb are sent; agentId travels in the path, not in a
				// body.
				var response = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(id);
				return response;
			}
		}
		/// <summary>
		/// Task-returning counterpart of GetAgentSummaryInfo with the same branch choice. The
		/// returned task yields the summary, and the profiling mark closes in a continuation, not
		/// inline.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentSummaryInfo> StartGetAgentSummaryInfo(System.String agentId)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/summaryInfo");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);


			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");
				// The in-memory task is returned as is; its result and faults reach the caller
				// unchanged, and the continuation only records timing.
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryInfo", args);
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
		}
		/// <summary>
		/// Blocking summary fetch that sends knownETag with the GET and returns a CachedResponse
		/// wrapper, not the bare summary. Unlike GetAgentSummaryInfo it has no in-memory branch.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentSummaryInfo> CachedGetAgentSummaryInfo(System.String agentId, System.String knownETag)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/summaryInfo");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);

			var logger = Replay.Profiling.WebPerformanceLogger.Current;
			var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");

			// knownETag goes to the three-argument ExecuteServiceCall overload; how it shapes the
			// request and the CachedResponse is decided in ClientBase.
			var response = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(id);
			return response;
		}
		/// <summary>
		/// Task-returning form of CachedGetAgentSummaryInfo with the same URI and ETag handling,
		/// HTTP only, and the mark closed when the task finishes.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentSummaryInfo>> StartCachedGetAgentSummaryInfo(System.String agentId, System.String knownETag)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/summaryInfo");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);

			var logger = Replay.Profiling.WebPerformanceLogger.Current;
			var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryInfo()");

			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentSummaryInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => logger.EndMark(id));
			return task;
		}
		/// <summary>
		/// Fetches the agent descriptor collection from the fixed relative path descriptors. The
		/// template has no variable, so parameters stays empty and binding just appends the path to
		/// this.Uri.
		/// </summary>
		public Replay.Core.Contracts.Agents.AgentDescriptorCollection GetAgentDescriptors()
		{
			var uriTemplate = new System.UriTemplate("descriptors");
			var parameters = new System.Collections.Specialized.NameValueCollection();

			// With no method parameters, the in-memory dispatch receives an empty argument list.
			List<object> args = new List<object>();


			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");
				var response = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDescriptors", args);
				logger.EndMark(id);
				return response;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");
				// The empty parameters collection satisfies BindByName, because the template names
				// nothing to fill.
				var response = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(id);
				return response;
			}
		}
		/// <summary>
		/// Asynchronous form of GetAgentDescriptors. It chooses between
		/// StartExecuteInMemoryServiceCall and StartExecuteServiceCall on the same flag and closes
		/// the mark when the task finishes.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentDescriptorCollection> StartGetAgentDescriptors()
		{
			var uriTemplate = new System.UriTemplate("descriptors");
			var parameters = new System.Collections.Specialized.NameValueCollection();

			List<object> args = new List<object>();


			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDescriptors", args);
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
		}
		/// <summary>
		/// Blocking, ETag-aware descriptor fetch that always goes over HTTP and returns the
		/// CachedResponse from ClientBase.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentDescriptorCollection> CachedGetAgentDescriptors(System.String knownETag)
		{
			var uriTemplate = new System.UriTemplate("descriptors");
			var parameters = new System.Collections.Specialized.NameValueCollection();

			List<object> args = new List<object>();

			var logger = Replay.Profiling.WebPerformanceLogger.Current;
			var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");

			var response = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(id);
			return response;
		}
		/// <summary>
		/// Task-returning form of CachedGetAgentDescriptors, HTTP only, with EndMark run by a
		/// continuation on any outcome.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Agents.AgentDescriptorCollection>> StartCachedGetAgentDescriptors(System.String knownETag)
		{
			var uriTemplate = new System.UriTemplate("descriptors");
			var parameters = new System.Collections.Specialized.NameValueCollection();

			List<object> args = new List<object>();

			var logger = Replay.Profiling.WebPerformanceLogger.Current;
			var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDescriptors()");

			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptorCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => logger.EndMark(id));
			return task;
		}
		/// <summary>
		/// Stores metadata credentials for one agent. In memory, agentId and metadataCredentials go
		/// positionally in args. Over HTTP, only agentId is bound into
		/// {agentId}/metadata/credentials, and the credentials object is sent as the POST body.
		/// </summary>
		public void SetAgentMetadataCredentials(System.String agentId, Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			// The order agentId then credentials follows the method signature, and the in-memory
			// dispatch receives the list in that order.
			args.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataCredentials()");
				// The non-generic in-memory call is used because this operation returns nothing to
				// the caller.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataCredentials", args);
				logger.EndMark(id);
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataCredentials()");
				// The type argument names the body type, MetadataCredentials, and the body object
				// comes before the verb. Whatever the call returns is not kept, so the method ends
				// with nothing to return.
				ExecuteServiceCall<Replay.Common.Contracts.Metadata.MetadataCredentials>(uriTemplate.BindByName(this.Uri, parameters), metadataCredentials, "POST");
				logger.EndMark(id);
			}
		}
		/// <summary>
		/// Task-returning form of SetAgentMetadataCredentials. The caller gets a plain Task that
		/// signals completion or failure of the post; there is no result value.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentMetadataCredentials(System.String agentId, Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			args.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataCredentials()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataCredentials", args);
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataCredentials()");
				// The body-carrying StartExecuteServiceCall overload is held as a plain Task, so
				// the continuation and the return value treat it only as a completion signal.
				System.Threading.Tasks.Task task = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.MetadataCredentials>(uriTemplate.BindByName(this.Uri, parameters), metadataCredentials, "POST");
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
		}
		/// <summary>
		/// Same pattern as SetAgentMetadataCredentials, but posts a BaseCredentials object to
		/// {agentId}/metadata/credentials/default. It names SetAgentMetadataDefaultCredentials for
		/// both the in-memory dispatch and the profiling label.
		/// </summary>
		public void SetAgentMetadataDefaultCredentials(System.String agentId, Replay.Common.Contracts.Metadata.BaseCredentials defaultCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials/default");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			args.Add(defaultCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataDefaultCredentials()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataDefaultCredentials", args);
				logger.EndMark(id);
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataDefaultCredentials()");
				// The generic argument is BaseCredentials, the declared body type here, while the
				// set method above uses MetadataCredentials for the same overload.
				ExecuteServiceCall<Replay.Common.Contracts.Metadata.BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), defaultCredentials, "POST");
				logger.EndMark(id);
			}
		}
		/// <summary>
		/// Asynchronous form of SetAgentMetadataDefaultCredentials with the same branch choice, URI
		/// and body. The mark ends in a continuation, which the caller does not await.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentMetadataDefaultCredentials(System.String agentId, Replay.Common.Contracts.Metadata.BaseCredentials defaultCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials/default");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			args.Add(defaultCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataDefaultCredentials()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataDefaultCredentials", args);
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataDefaultCredentials()");
				System.Threading.Tasks.Task task = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), defaultCredentials, "POST");
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
		}
		/// <summary>
		/// Posts a BaseCredentials object to {agentId}/metadata/credentials/exchange, or dispatches
		/// SetAgentMetadataExchangeCredentials in memory with agentId and the credentials in that
		/// order.
		/// </summary>
		public void SetAgentMetadataExchangeCredentials(System.String agentId, Replay.Common.Contracts.Metadata.BaseCredentials exchangeCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials/exchange");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			args.Add(exchangeCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataExchangeCredentials()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataExchangeCredentials", args);
				logger.EndMark(id);
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataExchangeCredentials()");
				// Only the path segment before exchange is filled from agentId; for "a1" the bound
				// path is a1/metadata/credentials/exchange under this.Uri.
				ExecuteServiceCall<Replay.Common.Contracts.Metadata.BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), exchangeCredentials, "POST");
				logger.EndMark(id);
			}
		}
		/// <summary>
		/// Task-returning form of SetAgentMetadataExchangeCredentials. The profiling mark closes
		/// when the task finishes, whatever its outcome.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentMetadataExchangeCredentials(System.String agentId, Replay.Common.Contracts.Metadata.BaseCredentials exchangeCredentials)
		{
			var uriTemplate = new System.UriTemplate("{agentId}/metadata/credentials/exchange");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

			List<object> args = new List<object>();
			args.Add(agentId);
			args.Add(exchangeCredentials);

			if (this.DoInMemoryCalls)
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataExchangeCredentials()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataExchangeCredentials", args);
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
			else
			{
				var logger = Replay.Profiling.WebPerformanceLogger.Current;
				var id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataExchangeCredentials()");
				System.Threading.Tasks.Task task = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), exchangeCredentials, "POST");
				// EndMark is attached after the task has started, so it still runs if the task has
				// already finished by this point.
				task.ContinueWith(t => logger.EndMark(id));
				return task;
			}
		}
		#endregion
	}
}
