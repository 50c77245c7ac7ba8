/*
 * Implements a client for six dashboard report operations, each offered as a blocking method and
 * as a Start method that returns a Task. Every method chooses one of two paths from the
 * DoInMemoryCalls flag set in the constructor. The in-memory path names the contract interface and
 * operation as strings and passes the argument inside an object list. The HTTP path POSTs the
 * argument to a fixed route under the "dashboard/" base address. Both paths wrap the call in a
 * StartMark/EndMark pair on the current WebPerformanceLogger, and the query collection is always
 * empty, so no route carries query parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Dashboard;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// One instance serves all six operations; the only per-instance state it sets is the two flags
	/// from the constructor, and every call reads Uri from the base class.
	/// </summary>
	public class DashboardReportsManagementCoreClient : ClientBase, IDashboardReportsManagementCoreClient
	{
		internal DashboardReportsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "dashboard/"))
		{
			// Read at the start of every operation below; when true, no HTTP request is built or
			// sent for any call.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Passes the already combined address, including the "dashboard/" segment, rather than the
		/// uri given to the constructor.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(Uri);
		}

		/// <summary>
		/// Blocking call: the performance mark is ended only after the service call returns its
		/// result. Both branches record the same label, so in-memory and HTTP timings appear under
		/// one operation name.
		/// </summary>
		public JobTypeStatusCountCollection GetStatusCountsForAllJobTypes(TimeLimits request)
		{
			var url = new UriTemplate("jobs");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				// The in-memory dispatcher receives arguments positionally in this list; each
				// operation here takes exactly one argument, so the list always has one item.
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID lets StartMark and EndMark pair up even when calls overlap; it is
				// generated only for WebPerformanceLoggerImplementation, and any other logger is
				// given no unique tag.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountsForAllJobTypes()");
				// The interface and operation names are plain strings, so a rename of the contract
				// member is not caught by the compiler and both strings must be edited together.
				var result = ExecuteInMemoryServiceCall<JobTypeStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetStatusCountsForAllJobTypes", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										// The bare braces give the HTTP path its own scope;
										// without them, declaring performanceLogger, tag and
										// result at method level would clash with the same names
										// inside the if block (CS0136). The block runs whenever
										// DoInMemoryCalls is false.
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountsForAllJobTypes()");
				// The TimeLimits object is sent as the POST body; the generic arguments are the
				// response type first and the request type second.
				var result = ExecuteServiceCall<JobTypeStatusCountCollection, TimeLimits>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Same routing as the blocking variant, but the task from the helper is returned directly
		/// and the mark is closed by a continuation.
		/// </summary>
		public Task<JobTypeStatusCountCollection> StartGetStatusCountsForAllJobTypes(TimeLimits request)
		{
			var url = new UriTemplate("jobs");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountsForAllJobTypes()");
				// The label and names match the blocking variant, so both forms are timed under
				// one entry.
				var result = StartExecuteInMemoryServiceCall<JobTypeStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetStatusCountsForAllJobTypes", list);
				// ContinueWith with default options runs whether the task completes, faults or is
				// cancelled, so the mark is closed in each case. The continuation itself is not
				// returned, so a caller awaiting result may resume before EndMark has run.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountsForAllJobTypes()");
				// Same POST to the "jobs" route as the blocking form, started without waiting for
				// the response.
				var result = StartExecuteServiceCall<JobTypeStatusCountCollection, TimeLimits>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Posts a TimeLimits window to "agentjobscounts" and returns per-agent job status counts;
		/// structure and timing match the job-type counts call above.
		/// </summary>
		public AgentJobStatusCountCollection GetJobStatusCountsForAgents(TimeLimits request)
		{
			// The route differs from the "agentjobcount" route used by
			// GetAgentJobStatusCountsForJobType by a single letter, so the two are easy to swap by
			// mistake when editing.
			var url = new UriTemplate("agentjobscounts");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetJobStatusCountsForAgents()");
				var result = ExecuteInMemoryServiceCall<AgentJobStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetJobStatusCountsForAgents", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetJobStatusCountsForAgents()");
				var result = ExecuteServiceCall<AgentJobStatusCountCollection, TimeLimits>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Asynchronous form of GetJobStatusCountsForAgents; the mark is closed by a continuation
		/// on the returned task.
		/// </summary>
		public Task<AgentJobStatusCountCollection> StartGetJobStatusCountsForAgents(TimeLimits request)
		{
			var url = new UriTemplate("agentjobscounts");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetJobStatusCountsForAgents()");
				var result = StartExecuteInMemoryServiceCall<AgentJobStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetJobStatusCountsForAgents", list);
				// Runs on completion, fault or cancellation alike; the caller receives the
				// original task, not this continuation.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetJobStatusCountsForAgents()");
				var result = StartExecuteServiceCall<AgentJobStatusCountCollection, TimeLimits>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Takes a JobDateTimeFilterRequest rather than TimeLimits and returns a single
		/// JobStatusCount, not a collection.
		/// </summary>
		public JobStatusCount GetStatusCountForJobType(JobDateTimeFilterRequest request)
		{
			var url = new UriTemplate("jobstatuscount");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountForJobType()");
				var result = ExecuteInMemoryServiceCall<JobStatusCount>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetStatusCountForJobType", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountForJobType()");
				// The filter request is the POST body; the generic order is response type then
				// request type, matching the other calls.
				var result = ExecuteServiceCall<JobStatusCount, JobDateTimeFilterRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Asynchronous form of GetStatusCountForJobType; the same label is used for the mark as in
		/// the blocking form.
		/// </summary>
		public Task<JobStatusCount> StartGetStatusCountForJobType(JobDateTimeFilterRequest request)
		{
			var url = new UriTemplate("jobstatuscount");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountForJobType()");
				var result = StartExecuteInMemoryServiceCall<JobStatusCount>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetStatusCountForJobType", list);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetStatusCountForJobType()");
				var result = StartExecuteServiceCall<JobStatusCount, JobDateTimeFilterRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				// EndMark runs after the task settles in any state, but possibly after the caller
				// has already observed the result.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Uses the same filter request type as GetStatusCountForJobType but returns counts broken
		/// down per agent, posted to "agentjobcount".
		/// </summary>
		public AgentJobStatusCountCollection GetAgentJobStatusCountsForJobType(JobDateTimeFilterRequest request)
		{
			var url = new UriTemplate("agentjobcount");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentJobStatusCountsForJobType()");
				// The operation name string must match the contract member exactly; the in-memory
				// dispatch receives it as a plain string.
				var result = ExecuteInMemoryServiceCall<AgentJobStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetAgentJobStatusCountsForJobType", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentJobStatusCountsForJobType()");
				var result = ExecuteServiceCall<AgentJobStatusCountCollection, JobDateTimeFilterRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Asynchronous form of GetAgentJobStatusCountsForJobType, with the mark closed by a
		/// continuation.
		/// </summary>
		public Task<AgentJobStatusCountCollection> StartGetAgentJobStatusCountsForJobType(JobDateTimeFilterRequest request)
		{
			var url = new UriTemplate("agentjobcount");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentJobStatusCountsForJobType()");
				var result = StartExecuteInMemoryServiceCall<AgentJobStatusCountCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetAgentJobStatusCountsForJobType", list);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentJobStatusCountsForJobType()");
				var result = StartExecuteServiceCall<AgentJobStatusCountCollection, JobDateTimeFilterRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// The argument is an AgentType value rather than a request object; on the HTTP path it is
		/// serialized as the POST body, not placed in the URL.
		/// </summary>
		public DashboardAgentInfoCollection GetInfoForAgentType(AgentType agentType)
		{
			var url = new UriTemplate("agentinfo");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				// The AgentType value becomes the single positional argument for the in-memory
				// dispatch.
				list.Add(agentType);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetInfoForAgentType()");
				var result = ExecuteInMemoryServiceCall<DashboardAgentInfoCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetInfoForAgentType", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetInfoForAgentType()");
				// The request type argument here is AgentType, so the body contains only that
				// value.
				var result = ExecuteServiceCall<DashboardAgentInfoCollection, AgentType>(url.BindByName(Uri, queryList), agentType, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Asynchronous form of GetInfoForAgentType; the mark is ended by a continuation whatever
		/// the task outcome.
		/// </summary>
		public Task<DashboardAgentInfoCollection> StartGetInfoForAgentType(AgentType agentType)
		{
			var url = new UriTemplate("agentinfo");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(agentType);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetInfoForAgentType()");
				var result = StartExecuteInMemoryServiceCall<DashboardAgentInfoCollection>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetInfoForAgentType", list);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetInfoForAgentType()");
				var result = StartExecuteServiceCall<DashboardAgentInfoCollection, AgentType>(url.BindByName(Uri, queryList), agentType, WebRequestMethods.Http.Post);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Posts an AgentPageActivityRequest to the nested route "agentjobs/paged" and returns one
		/// page of agent job items; any paging values travel inside the request body, since
		/// queryList stays empty.
		/// </summary>
		public AgentJobItemsInfo GetAgentActivityByPage(AgentPageActivityRequest request)
		{
			var url = new UriTemplate("agentjobs/paged");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentActivityByPage()");
				var result = ExecuteInMemoryServiceCall<AgentJobItemsInfo>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetAgentActivityByPage", list);
				performanceLogger.EndMark(tag);
				return result;
			}


			{
										var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentActivityByPage()");
				var result = ExecuteServiceCall<AgentJobItemsInfo, AgentPageActivityRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Asynchronous form of GetAgentActivityByPage; the task from the helper is returned as is.
		/// </summary>
		public Task<AgentJobItemsInfo> StartGetAgentActivityByPage(AgentPageActivityRequest request)
		{
			var url = new UriTemplate("agentjobs/paged");
			var queryList = new NameValueCollection();

			if (DoInMemoryCalls)
			{
				var list = new List<object>();
				list.Add(request);

				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentActivityByPage()");
				var result = StartExecuteInMemoryServiceCall<AgentJobItemsInfo>("Replay.Core.Contracts.Dashboard.IDashboardReportsManagement", "GetAgentActivityByPage", list);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}


			{
												var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(
					tag, 
					"WCF", 
					"Replay.Core.Contracts.Dashboard.IDashboardReportsManagement.GetAgentActivityByPage()");
				var result = StartExecuteServiceCall<AgentJobItemsInfo, AgentPageActivityRequest>(url.BindByName(Uri, queryList), request, WebRequestMethods.Http.Post);
				// As in the other Start methods, the continuation closes the mark after success,
				// fault or cancellation.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}
	}
}
