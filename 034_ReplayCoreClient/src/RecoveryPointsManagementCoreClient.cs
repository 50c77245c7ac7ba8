/*
 * Client-side proxy for the recovery-point operations. Each public method builds an address from a
 * UriTemplate and encoded arguments, then takes one of two paths chosen by DoInMemoryCalls: the
 * arguments go to an in-process dispatcher, or a request goes over HTTP through the ClientBase
 * helpers. Most operations come as a blocking method and a Task-returning Start method. Several
 * GET operations also have a Cached pair that forwards a known ETag and always uses HTTP. Every
 * non-stream call is bracketed by StartMark and EndMark on the current WebPerformanceLogger; the
 * stream reads skip both the in-memory path and the timing marks.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Threading.Tasks;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.RecoveryPoints.ExportJobs;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Provides a proxy for the <see cref="IRecoveryPointsManagementCore"/> service
	/// </summary>
	public class RecoveryPointsManagementCoreClient : ClientBase, IRecoveryPointsManagementCoreClient
	{
		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="RecoveryPointsManagementCoreClient"/> class.
		/// Constructor relative the base URI.
		/// </summary>
		/// <param name="clientProxy">The client proxy.</param>
		/// <param name="uri">The URI.</param>
		/// <param name="doInMemoryCalls">if set to <c>true</c> will perform in-memory calls.</param>
		/// <param name="includeTimestampIntoRequest">if set to <c>true</c> will include the timestamp into the request.</param>
		internal RecoveryPointsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "recoveryPoints/"))
		{
			// The base constructor was given new Uri(uri, "recoveryPoints/"), which resolves by
			// the standard relative-reference rules. A uri whose path ends in core/ yields
			// core/recoveryPoints/. A uri ending in core without the trailing slash has that last
			// segment replaced, yielding recoveryPoints/ beside it instead of under it.
			DoInMemoryCalls = doInMemoryCalls;
			// Each dual-path operation reads DoInMemoryCalls at call time to choose between
			// in-process dispatch and HTTP; the cached and stream operations never consult it.
			// IncludeTimestampIntoRequest is stored alongside it.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		#endregion

		/// <summary>
		/// Explicitly calls the ClientBase.ResetConnection.
		/// </summary>
		public void ResetConnection()
		{
			// Forwards to the base overload with this client's own Uri, so callers can reset the
			// connection without knowing the address the client was built on.
			ResetConnection(Uri);
		}

		#region GetAgentsRecoveryPointsInfo

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentsRecoveryPointsInfo"/>
		/// </summary>
		/// <returns></returns>
		public AgentRecoveryPointsInfoCollection GetAgentsRecoveryPointsInfo()
		{
			// The template holds no variables, so the name collection stays empty and BindByName
			// only combines the literal agents/all with Uri. The template and collection are built
			// on both paths, but only the HTTP branch binds them.
			var uriTemplate = new UriTemplate(@"agents/all");
			var parameters = new NameValueCollection();
			// Positional argument list for in-process dispatch. It is empty because this operation
			// takes no arguments.
			var operationParameters = new List<object>
				{
				};

			// true routes the call in-process by contract interface name and operation name, with
			// no address, verb or body involved in this code. false sends a GET to the bound
			// address through the base HTTP helper. Both paths return the same declared type, so
			// callers cannot tell them apart from the signature.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID string is made only when the current logger is the concrete
				// WebPerformanceLoggerImplementation. For any other logger the tag is string.Empty
				// and no GUID is generated. The same tag value is handed to EndMark once the call
				// returns.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The mark category is WCF and the label names the IRecoveryPointsManagement
				// contract operation. Both branches of this method use the identical label, so
				// in-process and HTTP timings of one operation are recorded under one name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

				// The interface and operation names are plain strings, so the compiler does not
				// check them against the contract. They must be kept in step with the contract by
				// hand whenever an operation is renamed.
				var res = ExecuteInMemoryServiceCall<AgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAgentsRecoveryPointsInfo", operationParameters);

				// EndMark is reached only when the call returns normally. If the call throws, the
				// exception leaves the method before the mark is closed.
				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

				// The HTTP path binds agents/all under Uri and issues a GET with no body. The base
				// helper's result comes back typed as AgentRecoveryPointsInfoCollection.
				var res = ExecuteServiceCall<AgentRecoveryPointsInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentsRecoveryPointsInfo"/>
		/// </summary>
		/// <returns>The execution task</returns>
		public Task<AgentRecoveryPointsInfoCollection> StartGetAgentsRecoveryPointsInfo()
		{
			// Asynchronous twin of GetAgentsRecoveryPointsInfo: the same address, empty argument
			// list and branch on DoInMemoryCalls. The helpers return a running Task instead of a
			// finished result, so this method returns before the service answers.
			var uriTemplate = new UriTemplate(@"agents/all");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

				// StartMark has already run when this returns. The in-memory helper hands back a
				// Task at once, and the mark stays open until that Task completes.
				var res = StartExecuteInMemoryServiceCall<AgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAgentsRecoveryPointsInfo", operationParameters);

				// ContinueWith with no options runs when the task finishes in any state, faulted
				// and canceled included, so the mark is closed on every outcome of this path. The
				// continuation's own Task is dropped and res itself is returned. Callers therefore
				// observe the service result or its exception, never the continuation.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

				// Same GET as the blocking method, started without waiting for the reply.
				var res = StartExecuteServiceCall<AgentRecoveryPointsInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				// The lambda captures performanceLogger and tag. EndMark therefore goes to the
				// logger instance read at the start, even if WebPerformanceLogger.Current points
				// elsewhere by the time the task completes.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentsRecoveryPointsInfo"/>
		/// </summary>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<AgentRecoveryPointsInfoCollection> CachedGetAgentsRecoveryPointsInfo(string knownETag)
		{
			// The cached form has no DoInMemoryCalls branch. It always binds the address and goes
			// over HTTP, even on a client constructed for in-memory calls.
			var uriTemplate = new UriTemplate(@"agents/all");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

			// knownETag goes to the three-argument ExecuteServiceCall overload, which returns
			// CachedResponse rather than a bare collection. How a matching, stale or null tag is
			// answered is decided by that base helper, not here.
			var res = ExecuteServiceCall<AgentRecoveryPointsInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentsRecoveryPointsInfo"/>
		/// </summary>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<AgentRecoveryPointsInfoCollection>> StartCachedGetAgentsRecoveryPointsInfo(string knownETag)
		{
			// Asynchronous cached GET of agents/all. It always uses HTTP, forwards knownETag and
			// closes the timing mark from a continuation.
			var uriTemplate = new UriTemplate(@"agents/all");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentsRecoveryPointsInfo()");

			var res = StartExecuteServiceCall<AgentRecoveryPointsInfoCollection>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// As in the other Start methods, the returned Task is res itself. Awaiting it yields
			// the CachedResponse; the continuation only ends the mark.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetAgentsRecoveryPointsInfo
		#region GetAllRecoveryPoints

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetAllRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns></returns>
		public RecoveryPointSummaryInfoCollection GetAllRecoveryPoints(string agentId)
		{
			// {agentId} is a path variable, and BindByName fills it by matching the key added
			// below to the name in braces. Example: an agentId whose encoded form is A7 binds to
			// agents/A7/all under Uri.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/all");
			var parameters = new NameValueCollection();
			// The collection receives ParameterEncoder.Encode(agentId), while the in-memory list
			// keeps the raw agentId. The two paths therefore see different forms of the same
			// argument.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			// The raw list is used only by the in-memory branch, and the bound address only by the
			// HTTP branch.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

				// Dispatches GetAllRecoveryPoints in-process with the unencoded agentId as its
				// only positional argument.
				var res = ExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAllRecoveryPoints", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

				// Plain GET with the encoded agent id in the path; no body is sent.
				var res = ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAllRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointSummaryInfoCollection> StartGetAllRecoveryPoints(string agentId)
		{
			// Task-returning form of GetAllRecoveryPoints. The template, the encoding and the
			// argument list are rebuilt identically on every call; nothing is cached on the
			// instance.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/all");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

				// The in-memory task is started here and returned unchanged once the mark
				// continuation is attached.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAllRecoveryPoints", operationParameters);

				// Closes the mark whatever the task's final state.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

				// Starts the GET without blocking. The mark spans the whole time until the
				// response task completes, not just the send.
				var res = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetAllRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<RecoveryPointSummaryInfoCollection> CachedGetAllRecoveryPoints(string agentId, string knownETag)
		{
			// Cached GET of agents/{agentId}/all with the encoded id in the path. It always uses
			// HTTP and forwards knownETag to the base helper.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/all");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

			// Returns CachedResponse wrapping RecoveryPointSummaryInfoCollection. An exception
			// from the helper skips EndMark here, as in the other blocking methods.
			var res = ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAllRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedGetAllRecoveryPoints(string agentId, string knownETag)
		{
			// Async cached form of GetAllRecoveryPoints. For the same agentId it binds the same
			// address as the three forms above.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/all");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAllRecoveryPoints()");

			var res = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark ends when the cached request task completes in any state.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetAllRecoveryPoints
		#region GetMostRecentRecoveryPoints

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetMostRecentRecoveryPoints"/>
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public RecoveryPointSummaryInfoCollection GetMostRecentRecoveryPoints(GetMostRecentRecoveryPointsRequest request)
		{
			// The literal address recent carries no variables. The request object travels in the
			// POST body over HTTP, and as the sole positional argument in memory.
			var uriTemplate = new UriTemplate(@"recent");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					request
				};

			// Both paths pass the request instance received by this method; no copy is made here.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetMostRecentRecoveryPoints()");

				// The in-memory path passes the request object itself inside the argument list.
				var res = ExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetMostRecentRecoveryPoints", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetMostRecentRecoveryPoints()");

				// The first type argument is the result type and the second the body type. The
				// request is posted as the body of a POST to recent, even though the operation
				// returns data.
				var res = ExecuteServiceCall<RecoveryPointSummaryInfoCollection, GetMostRecentRecoveryPointsRequest>(
					uriTemplate.BindByName(Uri, parameters), request, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetMostRecentRecoveryPoints"/>
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointSummaryInfoCollection> StartGetMostRecentRecoveryPoints(GetMostRecentRecoveryPointsRequest request)
		{
			// Task form of GetMostRecentRecoveryPoints with the same address, body and argument
			// list.
			var uriTemplate = new UriTemplate(@"recent");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					request
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetMostRecentRecoveryPoints()");

				// Started in-process and returned as is after the mark continuation is attached.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetMostRecentRecoveryPoints", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetMostRecentRecoveryPoints()");

				// Starts the POST of the request body without waiting for the reply.
				var res = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection, GetMostRecentRecoveryPointsRequest>(
					uriTemplate.BindByName(Uri, parameters), request, "POST");

				// Ends the mark when the POST task finishes, whether it succeeded, faulted or was
				// canceled.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetMostRecentRecoveryPoints
		#region GetRecoveryPointsByRepository

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByRepository"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <returns></returns>
		public RecoveryPointSummaryInfoCollection GetRecoveryPointsByRepository(string repositoryId, string agentId)
		{
			// Two path variables. BindByName matches each collection key to its name in braces, so
			// the order of the Add calls below does not matter. Example: encoded ids R1 and A7
			// bind to repositories/R1/agents/A7/recoveryPoints.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/recoveryPoints");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// The in-memory list keeps the method's parameter order, repositoryId then agentId,
			// both unencoded.
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId
				};

			// In memory both ids are passed raw; over HTTP both are encoded into the path and no
			// body is sent.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

				// In-process dispatch of GetRecoveryPointsByRepository with two raw string
				// arguments.
				var res = ExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByRepository", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

				// GET with both ids in the path.
				var res = ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByRepository"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointSummaryInfoCollection> StartGetRecoveryPointsByRepository(string repositoryId, string agentId)
		{
			// Async form, with the same two encoded path variables and the same raw argument list.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/recoveryPoints");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

				// The Task from the in-memory helper is what the caller receives.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByRepository", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

				// HTTP GET started without blocking.
				var res = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByRepository"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<RecoveryPointSummaryInfoCollection> CachedGetRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag)
		{
			// Cached GET of the repository-scoped list. It always uses HTTP and forwards
			// knownETag.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/recoveryPoints");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

			// The result is a CachedResponse of RecoveryPointSummaryInfoCollection.
			var res = ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByRepository"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedGetRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag)
		{
			// Async cached form. For identical ids the bound address matches the three forms
			// above.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/recoveryPoints");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByRepository()");

			var res = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// Ends the mark when the cached request completes.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetRecoveryPointsByRepository
		#region GetRecoveryPoints

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="dateTimeRequest"></param>
		/// <returns></returns>
		public GetRecoveryPointsResponse GetRecoveryPoints(string agentId, string max, Replay.Core.Contracts.Dashboard.TimeLimits dateTimeRequest)
		{
			// The template mixes a path variable and a query variable. max is a string and is sent
			// as text with no numeric check in this client. Example: an agentId encoding to A7 and
			// a max encoding to 100 bind to agents/A7/where?max=100.
			var uriTemplate = new UriTemplate("agents/{agentId}/where?max={max}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// max is encoded like the path value before binding, so it reaches the query string in
			// whatever form ParameterEncoder.Encode returns.
			parameters.Add("max", ParameterEncoder.Encode(max));
			// In memory the operation receives three positional arguments, agentId, max and
			// dateTimeRequest, all raw.
			var operationParameters = new List<object>
				{
					agentId,
					max,
					dateTimeRequest
				};

			// Over HTTP dateTimeRequest is not part of the address; it travels as the request
			// body.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPoints()");

				// In-process call with the time limits object as the third argument.
				var res = ExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPoints", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPoints()");

				// Over HTTP, dateTimeRequest is posted as the TimeLimits body, while agentId and
				// max ride in the address. The type arguments are the result type and then the
				// body type.
				var res = ExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.Dashboard.TimeLimits>(
					uriTemplate.BindByName(Uri, parameters), dateTimeRequest, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPoints"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="dateTimeRequest"></param>
		/// <returns>The execution task</returns>
		public Task<GetRecoveryPointsResponse> StartGetRecoveryPoints(string agentId, string max, Replay.Core.Contracts.Dashboard.TimeLimits dateTimeRequest)
		{
			// Task form of GetRecoveryPoints with the same address, body and argument list.
			var uriTemplate = new UriTemplate("agents/{agentId}/where?max={max}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					dateTimeRequest
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPoints()");

				// Started in-process and returned after the mark continuation is attached.
				var res = StartExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPoints", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPoints()");

				// POSTs the TimeLimits body without waiting.
				var res = StartExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.Dashboard.TimeLimits>(
					uriTemplate.BindByName(Uri, parameters), dateTimeRequest, "POST");

				// The mark ends on any completion of the POST.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetRecoveryPoints
		#region GetRecoveryPointsByDateRange

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByDateRange"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="dateTimeRequest"></param>
		/// <returns></returns>
		public GetRecoveryPointsResponse GetRecoveryPointsByDateRange(string agentId, string max, Replay.Core.Contracts.Dashboard.TimeLimits dateTimeRequest)
		{
			// Differs from GetRecoveryPoints only by the literal segment daterange in place of
			// where, and by the operation name. The arguments, body and verb are the same.
			var uriTemplate = new UriTemplate("agents/{agentId}/daterange?max={max}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// max is passed into the query as an encoded string; nothing in this client constrains
			// its range.
			parameters.Add("max", ParameterEncoder.Encode(max));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					dateTimeRequest
				};

			// The in-memory path passes all three values positionally; the HTTP path splits them
			// between address and body.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByDateRange()");

				// In-process dispatch of GetRecoveryPointsByDateRange with agentId, max and
				// dateTimeRequest.
				var res = ExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByDateRange", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByDateRange()");

				// POST of the TimeLimits body to the daterange address.
				var res = ExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.Dashboard.TimeLimits>(
					uriTemplate.BindByName(Uri, parameters), dateTimeRequest, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByDateRange"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="dateTimeRequest"></param>
		/// <returns>The execution task</returns>
		public Task<GetRecoveryPointsResponse> StartGetRecoveryPointsByDateRange(string agentId, string max, Replay.Core.Contracts.Dashboard.TimeLimits dateTimeRequest)
		{
			// Async form of GetRecoveryPointsByDateRange.
			var uriTemplate = new UriTemplate("agents/{agentId}/daterange?max={max}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					dateTimeRequest
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByDateRange()");

				// The in-memory Task is returned, not the continuation attached to it.
				var res = StartExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByDateRange", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByDateRange()");

				// HTTP POST started without blocking; the mark covers the full request.
				var res = StartExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.Dashboard.TimeLimits>(
					uriTemplate.BindByName(Uri, parameters), dateTimeRequest, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetRecoveryPointsByDateRange
		#region GetRecoveryPointsWithRepositoryByPage

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsWithRepositoryByPage"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <returns></returns>
		public GetRecoveryPointsResponse GetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page)
		{
			// Four variables, two in the path and two in the query. Example: encoded values R1,
			// A7, 25 and 3 bind to repositories/R1/agents/A7/paged?max=25&page=3. Whether pages
			// are counted from zero or one is decided by the service, not here.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			// page, like max, stays a string; this client does no arithmetic on either.
			parameters.Add("page", ParameterEncoder.Encode(page));
			// The raw argument list follows the method's parameter order: repositoryId, agentId,
			// max, page.
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId,
					max,
					page
				};

			// Both paths carry the same four values, raw in memory and encoded in the URL over
			// HTTP.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

				// In-process dispatch with four raw string arguments.
				var res = ExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsWithRepositoryByPage", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

				// Everything travels in the URL, so a plain GET without a body suffices.
				var res = ExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsWithRepositoryByPage"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <returns>The execution task</returns>
		public Task<GetRecoveryPointsResponse> StartGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page)
		{
			// Async form; identical arguments bind to an identical address.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId,
					max,
					page
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

				// The Task from the in-memory helper is returned as is.
				var res = StartExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsWithRepositoryByPage", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

				// HTTP GET started without blocking.
				var res = StartExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsWithRepositoryByPage"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<GetRecoveryPointsResponse> CachedGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page, string knownETag)
		{
			// Cached paged read that always uses HTTP and forwards knownETag. max and page are
			// part of the address, so each page is requested at its own URL.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId,
					max,
					page
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

			// Returns a CachedResponse of GetRecoveryPointsResponse for this one page.
			var res = ExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsWithRepositoryByPage"/>
		/// </summary>
		/// <param name="repositoryId"></param>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<GetRecoveryPointsResponse>> StartCachedGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page, string knownETag)
		{
			// Async cached form of the repository-scoped paged read.
			var uriTemplate = new UriTemplate(@"repositories/{repositoryId}/agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					repositoryId,
					agentId,
					max,
					page
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsWithRepositoryByPage()");

			var res = StartExecuteServiceCall<GetRecoveryPointsResponse>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark is closed whenever the cached task completes.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetRecoveryPointsWithRepositoryByPage
		#region GetRecoveryPointsByPage

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <returns></returns>
		public GetRecoveryPointsResponse GetRecoveryPointsByPage(string agentId, string max, string page)
		{
			// Agent-scoped paged read with agentId in the path and max and page in the query.
			// Example: encoded A7, 25 and 3 bind to agents/A7/paged?max=25&page=3.
			// GetFilteredRecoveryPointsByPage binds this same template.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			// Raw argument list in the order agentId, max, page.
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page
				};

			// In memory the three strings go raw; over HTTP they are encoded into path and query.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

				// In-process dispatch of GetRecoveryPointsByPage with three raw strings.
				var res = ExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByPage", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

				// GET with no body. This verb is what separates the call from the filtered form,
				// which POSTs a filter to the same address.
				var res = ExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <returns>The execution task</returns>
		public Task<GetRecoveryPointsResponse> StartGetRecoveryPointsByPage(string agentId, string max, string page)
		{
			// Task form of GetRecoveryPointsByPage.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

				// The in-memory task is returned unchanged.
				var res = StartExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointsByPage", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

				// HTTP GET started without waiting.
				var res = StartExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<GetRecoveryPointsResponse> CachedGetRecoveryPointsByPage(string agentId, string max, string page, string knownETag)
		{
			// Cached agent-scoped paged read; always HTTP.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

			// knownETag is forwarded and the result is wrapped in CachedResponse.
			var res = ExecuteServiceCall<GetRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<GetRecoveryPointsResponse>> StartCachedGetRecoveryPointsByPage(string agentId, string max, string page, string knownETag)
		{
			// Async cached form; for the same arguments it uses the same address as the blocking
			// cached call.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointsByPage()");

			var res = StartExecuteServiceCall<GetRecoveryPointsResponse>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// Closes the mark on completion in any state.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetRecoveryPointsByPage
		#region GetFilteredRecoveryPointsByPage

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetFilteredRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="filter"></param>
		/// <returns></returns>
		public GetRecoveryPointsResponse GetFilteredRecoveryPointsByPage(string agentId, string max, string page, Replay.Core.Contracts.RecoveryPoints.RecoveryPointInfoFilter filter)
		{
			// Same template as GetRecoveryPointsByPage, so both operations bind to an identical
			// address. The POST verb and the filter body are what tell them apart.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			// The filter is the fourth positional argument in memory, after agentId, max and page.
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page,
					filter
				};

			// In memory the filter is simply one more argument; over HTTP it becomes the body
			// while the other three stay in the URL.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetFilteredRecoveryPointsByPage()");

				// In-process dispatch of GetFilteredRecoveryPointsByPage, including the filter
				// object.
				var res = ExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetFilteredRecoveryPointsByPage", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetFilteredRecoveryPointsByPage()");

				// POSTs the RecoveryPointInfoFilter body to the paged address. Switching this to
				// GET would produce a request identical in address and verb to the unfiltered
				// read.
				var res = ExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.RecoveryPoints.RecoveryPointInfoFilter>(
					uriTemplate.BindByName(Uri, parameters), filter, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetFilteredRecoveryPointsByPage"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="max"></param>
		/// <param name="page"></param>
		/// <param name="filter"></param>
		/// <returns>The execution task</returns>
		public Task<GetRecoveryPointsResponse> StartGetFilteredRecoveryPointsByPage(string agentId, string max, string page, Replay.Core.Contracts.RecoveryPoints.RecoveryPointInfoFilter filter)
		{
			// Async form of the filtered paged read.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("max", ParameterEncoder.Encode(max));
			parameters.Add("page", ParameterEncoder.Encode(page));
			var operationParameters = new List<object>
				{
					agentId,
					max,
					page,
					filter
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetFilteredRecoveryPointsByPage()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<GetRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetFilteredRecoveryPointsByPage", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetFilteredRecoveryPointsByPage()");

				// POST of the filter started without blocking.
				var res = StartExecuteServiceCall<GetRecoveryPointsResponse, Replay.Core.Contracts.RecoveryPoints.RecoveryPointInfoFilter>(
					uriTemplate.BindByName(Uri, parameters), filter, "POST");

				// The mark is closed on completion.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetFilteredRecoveryPointsByPage
		#region GetRecoveryPointDetails

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetails"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public RecoveryPointInfo GetRecoveryPointDetails(string recoveryPointId)
		{
			// The address rps/details has no variables. The recovery point id is sent as the POST
			// body, so it never appears in the URL and no ParameterEncoder call is made for it.
			var uriTemplate = new UriTemplate(@"rps/details");
			var parameters = new NameValueCollection();
			// In memory the id is the sole positional argument.
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// Neither path puts the id in an address: in memory it is an argument, over HTTP it is
			// the body.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetails()");

				// In-process dispatch of GetRecoveryPointDetails.
				var res = ExecuteInMemoryServiceCall<RecoveryPointInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointDetails", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetails()");

				// The second type argument, string, makes the bare id string the request body.
				var res = ExecuteServiceCall<RecoveryPointInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetails"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointInfo> StartGetRecoveryPointDetails(string recoveryPointId)
		{
			// Task form of GetRecoveryPointDetails, with the same body-carried id.
			var uriTemplate = new UriTemplate(@"rps/details");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetails()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointDetails", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetails()");

				// POST of the id body started without waiting.
				var res = StartExecuteServiceCall<RecoveryPointInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				// The mark is closed on completion.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetRecoveryPointDetails
		#region GetRecoveryPointDetailsCompatible

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetailsCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public RecoveryPointInfo GetRecoveryPointDetailsCompatible(string recoveryPointId)
		{
			// Same result type as GetRecoveryPointDetails, but fetched by GET with the id inside
			// the path. Example: an id encoding to P9 binds to rps/P9/details. Because the id sits
			// in a path segment, it is encoded first, unlike in the body-carried form.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/details");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// In memory the raw id is passed; over HTTP only the encoded id in the path reaches
			// the service.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

				// The in-process operation name is GetRecoveryPointDetailsCompatible, distinct
				// from the body-carried operation.
				var res = ExecuteInMemoryServiceCall<RecoveryPointInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointDetailsCompatible", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

				// GET with no body.
				var res = ExecuteServiceCall<RecoveryPointInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetailsCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointInfo> StartGetRecoveryPointDetailsCompatible(string recoveryPointId)
		{
			// Task form of the path-addressed details read.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/details");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointDetailsCompatible", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

				// GET started without blocking.
				var res = StartExecuteServiceCall<RecoveryPointInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetailsCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<RecoveryPointInfo> CachedGetRecoveryPointDetailsCompatible(string recoveryPointId, string knownETag)
		{
			// Of the two details reads, only this path-addressed one has cached variants;
			// GetRecoveryPointDetails has none in this class. This form always uses HTTP.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/details");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

			// The result is wrapped in a CachedResponse of RecoveryPointInfo.
			var res = ExecuteServiceCall<RecoveryPointInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointDetailsCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<RecoveryPointInfo>> StartCachedGetRecoveryPointDetailsCompatible(string recoveryPointId, string knownETag)
		{
			// Async cached form of the path-addressed details read.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/details");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointDetailsCompatible()");

			var res = StartExecuteServiceCall<RecoveryPointInfo>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark is closed on completion.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetRecoveryPointDetailsCompatible
		#region GetRecoveryPointSummary

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointSummary"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public RecoveryPointSummaryInfo GetRecoveryPointSummary(string recoveryPointId)
		{
			// rps/summary has no variables; the id travels as the POST body, as it does for
			// rps/details.
			var uriTemplate = new UriTemplate(@"rps/summary");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// The raw id goes either into the argument list or into the POST body; it never goes
			// into the URL.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointSummary()");

				// In-process dispatch of GetRecoveryPointSummary with the raw id.
				var res = ExecuteInMemoryServiceCall<RecoveryPointSummaryInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointSummary", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointSummary()");

				// POST of the id string, with the result typed as RecoveryPointSummaryInfo.
				var res = ExecuteServiceCall<RecoveryPointSummaryInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointSummary"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<RecoveryPointSummaryInfo> StartGetRecoveryPointSummary(string recoveryPointId)
		{
			// Task form of GetRecoveryPointSummary.
			var uriTemplate = new UriTemplate(@"rps/summary");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointSummary()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<RecoveryPointSummaryInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointSummary", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointSummary()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<RecoveryPointSummaryInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				// The mark is closed on completion.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetRecoveryPointSummary
		#region GetRecoveryPointLockedKeys

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeys"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public LockedKeysInfo GetRecoveryPointLockedKeys(string recoveryPointId)
		{
			// rps/lockedkeys has no variables; the id is posted as the body.
			var uriTemplate = new UriTemplate(@"rps/lockedkeys");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// As with the other body-carried id operations, the id is never placed in the address.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeys()");

				// In-process dispatch returning LockedKeysInfo.
				var res = ExecuteInMemoryServiceCall<LockedKeysInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointLockedKeys", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeys()");

				// POST of the id string to rps/lockedkeys.
				var res = ExecuteServiceCall<LockedKeysInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeys"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<LockedKeysInfo> StartGetRecoveryPointLockedKeys(string recoveryPointId)
		{
			// Task form of GetRecoveryPointLockedKeys.
			var uriTemplate = new UriTemplate(@"rps/lockedkeys");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeys()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<LockedKeysInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointLockedKeys", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeys()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<LockedKeysInfo, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetRecoveryPointLockedKeys
		#region GetRecoveryPointLockedKeysCompatible

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeysCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public LockedKeysInfo GetRecoveryPointLockedKeysCompatible(string recoveryPointId)
		{
			// Path-addressed counterpart of GetRecoveryPointLockedKeys: a GET with the encoded id
			// in the path. Example: an id encoding to P9 binds to rps/P9/lockedkeys.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/lockedkeys");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// In memory the id is raw; over HTTP it is the encoded path segment.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

				// The in-process operation name is the Compatible one, not
				// GetRecoveryPointLockedKeys.
				var res = ExecuteInMemoryServiceCall<LockedKeysInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointLockedKeysCompatible", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

				// GET with no body.
				var res = ExecuteServiceCall<LockedKeysInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeysCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<LockedKeysInfo> StartGetRecoveryPointLockedKeysCompatible(string recoveryPointId)
		{
			// Task form of the path-addressed locked keys read.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/lockedkeys");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<LockedKeysInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetRecoveryPointLockedKeysCompatible", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

				// GET started without blocking.
				var res = StartExecuteServiceCall<LockedKeysInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeysCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<LockedKeysInfo> CachedGetRecoveryPointLockedKeysCompatible(string recoveryPointId, string knownETag)
		{
			// Cached path-addressed locked keys read; always HTTP.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/lockedkeys");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

			// knownETag is forwarded and the result is wrapped in CachedResponse.
			var res = ExecuteServiceCall<LockedKeysInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetRecoveryPointLockedKeysCompatible"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<LockedKeysInfo>> StartCachedGetRecoveryPointLockedKeysCompatible(string recoveryPointId, string knownETag)
		{
			// Async cached form of the locked keys read.
			var uriTemplate = new UriTemplate(@"rps/{recoveryPointId}/lockedkeys");
			var parameters = new NameValueCollection();
			parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetRecoveryPointLockedKeysCompatible()");

			var res = StartExecuteServiceCall<LockedKeysInfo>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark is closed on completion.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetRecoveryPointLockedKeysCompatible
		#region GetVolumeImageDetails

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetVolumeImageDetails"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns></returns>
		public VolumeImageInfo GetVolumeImageDetails(string imageId)
		{
			// The template ends in a slash, and the bound address keeps it. Example: an id
			// encoding to V3 binds to images/V3/.
			var uriTemplate = new UriTemplate(@"images/{imageId}/");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			// In memory the raw image id is passed; over HTTP the encoded id goes in the path.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

				// In-process dispatch of GetVolumeImageDetails with the raw image id.
				var res = ExecuteInMemoryServiceCall<VolumeImageInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetVolumeImageDetails", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

				// GET with the result typed as VolumeImageInfo.
				var res = ExecuteServiceCall<VolumeImageInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetVolumeImageDetails"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns>The execution task</returns>
		public Task<VolumeImageInfo> StartGetVolumeImageDetails(string imageId)
		{
			// Task form of GetVolumeImageDetails.
			var uriTemplate = new UriTemplate(@"images/{imageId}/");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<VolumeImageInfo>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetVolumeImageDetails", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

				// GET started without blocking.
				var res = StartExecuteServiceCall<VolumeImageInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetVolumeImageDetails"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<VolumeImageInfo> CachedGetVolumeImageDetails(string imageId, string knownETag)
		{
			// Cached image details read; always HTTP.
			var uriTemplate = new UriTemplate(@"images/{imageId}/");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

			// knownETag is forwarded to the base helper.
			var res = ExecuteServiceCall<VolumeImageInfo>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetVolumeImageDetails"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<VolumeImageInfo>> StartCachedGetVolumeImageDetails(string imageId, string knownETag)
		{
			// Async cached image details read.
			var uriTemplate = new UriTemplate(@"images/{imageId}/");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetVolumeImageDetails()");

			var res = StartExecuteServiceCall<VolumeImageInfo>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark is closed on completion.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetVolumeImageDetails
		#region GetImageRawKeys stream

		/// <summary>
		/// Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawKeys"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns></returns>
		public Stream GetImageRawKeys(string imageId)
		{
			// The stream operations have no DoInMemoryCalls branch and no timing mark, so they
			// always use HTTP and are never logged by WebPerformanceLogger. The extension .rawkeys
			// follows the variable inside one segment. Example: V3 binds to
			// images/rawkeys/V3.rawkeys.
			var uriTemplate = new UriTemplate(@"images/rawkeys/{imageId}.rawkeys");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			// StreamExecuteServiceCall hands back the Stream itself. This method keeps no
			// reference to it, so reading and disposing it fall to the caller.
			return StreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		/// <summary>
		/// Async start Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawKeys"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns>The execution task</returns>
		public Task<Stream> StartGetImageRawKeys(string imageId)
		{
			// Async form of the raw keys stream; it is likewise HTTP-only and unlogged.
			var uriTemplate = new UriTemplate(@"images/rawkeys/{imageId}.rawkeys");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			// The returned Task yields the Stream, which the caller owns once it has awaited the
			// Task.
			return StartStreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		#endregion #region GetImageRawKeys stream
		#region GetImageRawKeysText stream

		/// <summary>
		/// Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawKeysText"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns></returns>
		public Stream GetImageRawKeysText(string imageId)
		{
			// Same images/rawkeys/ prefix as GetImageRawKeys; only the .textkeys extension selects
			// this operation. Example: V3 binds to images/rawkeys/V3.textkeys.
			var uriTemplate = new UriTemplate(@"images/rawkeys/{imageId}.textkeys");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			// The returned Stream is the caller's to read and dispose.
			return StreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		/// <summary>
		/// Async start Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawKeysText"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns>The execution task</returns>
		public Task<Stream> StartGetImageRawKeysText(string imageId)
		{
			// Async form of the text keys stream.
			var uriTemplate = new UriTemplate(@"images/rawkeys/{imageId}.textkeys");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			var operationParameters = new List<object>
				{
					imageId
				};

			// HTTP-only, with no timing mark.
			return StartStreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		#endregion #region GetImageRawKeysText stream
		#region GetImageRawData stream

		/// <summary>
		/// Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawData"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="blockOffset"></param>
		/// <param name="blockLength"></param>
		/// <returns></returns>
		public Stream GetImageRawData(string imageId, string blockOffset, string blockLength)
		{
			// The block window travels as two query values. blockOffset and blockLength are
			// strings, so the client does no range check or arithmetic on them. Example: if Encode
			// leaves them unchanged, V3, 0 and 4096 bind to
			// images/rawdata/V3.rawdata?blockOffset=0&blockLength=4096.
			var uriTemplate = new UriTemplate(@"images/rawdata/{imageId}.rawdata?blockOffset={blockOffset}&blockLength={blockLength}");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			parameters.Add("blockOffset", ParameterEncoder.Encode(blockOffset));
			parameters.Add("blockLength", ParameterEncoder.Encode(blockLength));
			var operationParameters = new List<object>
				{
					imageId,
					blockOffset,
					blockLength
				};

			// Streams the requested block range; the caller owns the returned Stream.
			return StreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		/// <summary>
		/// Async start Stream ReST operation for <see cref="IRecoveryPointsManagementCore.GetImageRawData"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="blockOffset"></param>
		/// <param name="blockLength"></param>
		/// <returns>The execution task</returns>
		public Task<Stream> StartGetImageRawData(string imageId, string blockOffset, string blockLength)
		{
			// Async form of the block-range stream.
			var uriTemplate = new UriTemplate(@"images/rawdata/{imageId}.rawdata?blockOffset={blockOffset}&blockLength={blockLength}");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			parameters.Add("blockOffset", ParameterEncoder.Encode(blockOffset));
			parameters.Add("blockLength", ParameterEncoder.Encode(blockLength));
			var operationParameters = new List<object>
				{
					imageId,
					blockOffset,
					blockLength
				};

			// HTTP-only, with no timing mark.
			return StartStreamExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");
		}

		#endregion #region GetImageRawData stream
		#region GetEntireImageRawData

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetEntireImageRawData"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="fileName"></param>
		public void GetEntireImageRawData(string imageId, string fileName)
		{
			// fileName is bound to the query key target, so the URL names the destination while
			// the method returns nothing. Example: V3 and a file name encoding to out.raw bind to
			// images/entire/V3.rawdata?target=out.raw.
			var uriTemplate = new UriTemplate(@"images/entire/{imageId}.rawdata?target={fileName}");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			parameters.Add("fileName", ParameterEncoder.Encode(fileName));
			var operationParameters = new List<object>
				{
					imageId,
					fileName
				};

			// Unlike the stream reads, this operation branches on DoInMemoryCalls and is timed.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetEntireImageRawData()");

				// The non-generic in-memory helper is used because the operation has no result.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetEntireImageRawData", operationParameters);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetEntireImageRawData()");

				// Non-generic GET whose reply is not returned. The only outcome visible here is
				// normal completion or an exception.
				ExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetEntireImageRawData"/>
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="fileName"></param>
		/// <returns>The execution task</returns>
		public Task StartGetEntireImageRawData(string imageId, string fileName)
		{
			// Async form; it returns a plain Task because there is no result.
			var uriTemplate = new UriTemplate(@"images/entire/{imageId}.rawdata?target={fileName}");
			var parameters = new NameValueCollection();
			parameters.Add("imageId", ParameterEncoder.Encode(imageId));
			parameters.Add("fileName", ParameterEncoder.Encode(fileName));
			var operationParameters = new List<object>
				{
					imageId,
					fileName
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetEntireImageRawData()");

				// The non-generic Start helper yields a Task that carries no value.
				var res = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetEntireImageRawData", operationParameters);

				// The mark ends when that Task completes in any state.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetEntireImageRawData()");

				// GET started without waiting.
				var res = StartExecuteServiceCall(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region GetEntireImageRawData
		#region DeleteRecoveryPointsForAgent

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsForAgent"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteRecoveryPointsForAgent(string agentId)
		{
			// The agent address is used with the DELETE verb. Example: an agentId encoding to A7
			// binds to agents/A7.
			var uriTemplate = new UriTemplate(@"agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			// In memory the raw agentId is dispatched; over HTTP the encoded id is the last path
			// segment.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsForAgent()");

				// In-process dispatch returning DeleteRecoveryPointsResponse.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsForAgent", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsForAgent()");

				// The DELETE verb on the agent address is what selects this agent-wide deletion;
				// no other verb is sent to this exact address by this class.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "DELETE");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsForAgent"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsForAgent(string agentId)
		{
			// Async form of the agent-wide delete.
			var uriTemplate = new UriTemplate(@"agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsForAgent()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsForAgent", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsForAgent()");

				// DELETE started without blocking.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse>(
					uriTemplate.BindByName(Uri, parameters), "DELETE");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteRecoveryPointsForAgent
		#region DeleteRecoveryPointsChain

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsChain"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteRecoveryPointsChain(string recoveryPointId)
		{
			// rps/delete has no variables. The recovery point id is posted as the body, and the
			// verb is POST, not DELETE.
			var uriTemplate = new UriTemplate(@"rps/delete");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// The id is never in the address on either path.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsChain()");

				// In-process dispatch of DeleteRecoveryPointsChain.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsChain", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsChain()");

				// POST of the id string. The result is the same DeleteRecoveryPointsResponse type
				// the other delete operations return.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsChain"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsChain(string recoveryPointId)
		{
			// Task form of DeleteRecoveryPointsChain.
			var uriTemplate = new UriTemplate(@"rps/delete");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsChain()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsChain", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsChain()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteRecoveryPointsChain
		#region DeleteRecoveryPointsRange

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsRange"/>
		/// </summary>
		/// <param name="deleteRangeRequest"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteRecoveryPointsRange(AdHocDeleteRecoveryPointsRequest deleteRangeRequest)
		{
			// The range to delete is described entirely by the request object, which travels as
			// the POST body.
			var uriTemplate = new UriTemplate(@"rps/deleteRecoveryPointsRange");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					deleteRangeRequest
				};

			// Both paths carry only the request object.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsRange()");

				// In-process dispatch with the request object as its only argument.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsRange", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsRange()");

				// POST of the AdHocDeleteRecoveryPointsRequest body.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse, AdHocDeleteRecoveryPointsRequest>(
					uriTemplate.BindByName(Uri, parameters), deleteRangeRequest, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteRecoveryPointsRange"/>
		/// </summary>
		/// <param name="deleteRangeRequest"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsRange(AdHocDeleteRecoveryPointsRequest deleteRangeRequest)
		{
			// Async form of the range delete.
			var uriTemplate = new UriTemplate(@"rps/deleteRecoveryPointsRange");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					deleteRangeRequest
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsRange()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteRecoveryPointsRange", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteRecoveryPointsRange()");

				// POST started without blocking.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse, AdHocDeleteRecoveryPointsRequest>(
					uriTemplate.BindByName(Uri, parameters), deleteRangeRequest, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteRecoveryPointsRange
		#region CheckAgentVolumeImagesSupport

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.CheckAgentVolumeImagesSupport"/>
		/// </summary>
		/// <param name="target"></param>
		/// <param name="descriptor"></param>
		/// <returns></returns>
		public System.Guid CheckAgentVolumeImagesSupport(string target, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor descriptor)
		{
			// The template has no question mark, so target= is literal text inside the last path
			// segment rather than a query key. Example: a target encoding to T1 binds to
			// integritycheck/target=T1.
			var uriTemplate = new UriTemplate(@"integritycheck/target={target}");
			var parameters = new NameValueCollection();
			parameters.Add("target", ParameterEncoder.Encode(target));
			// In memory both target and descriptor are positional arguments. Over HTTP, target is
			// in the path and descriptor is the body.
			var operationParameters = new List<object>
				{
					target,
					descriptor
				};

			// The two paths split the same two values differently, as noted above.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImagesSupport()");

				// The in-process result is read as a Guid.
				var res = ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "CheckAgentVolumeImagesSupport", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImagesSupport()");

				// POST of the VolumeImageDescriptor body; the Guid comes back from the base
				// helper.
				var res = ExecuteServiceCall<System.Guid, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor>(
					uriTemplate.BindByName(Uri, parameters), descriptor, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.CheckAgentVolumeImagesSupport"/>
		/// </summary>
		/// <param name="target"></param>
		/// <param name="descriptor"></param>
		/// <returns>The execution task</returns>
		public Task<System.Guid> StartCheckAgentVolumeImagesSupport(string target, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor descriptor)
		{
			// Async form of CheckAgentVolumeImagesSupport.
			var uriTemplate = new UriTemplate(@"integritycheck/target={target}");
			var parameters = new NameValueCollection();
			parameters.Add("target", ParameterEncoder.Encode(target));
			var operationParameters = new List<object>
				{
					target,
					descriptor
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImagesSupport()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "CheckAgentVolumeImagesSupport", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImagesSupport()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor>(
					uriTemplate.BindByName(Uri, parameters), descriptor, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region CheckAgentVolumeImagesSupport
		#region CheckAgentVolumeImages

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.CheckAgentVolumeImages"/>
		/// </summary>
		/// <param name="checkRequest"></param>
		/// <returns></returns>
		public System.Guid CheckAgentVolumeImages(CheckAgentRecoveryPointsJobRequest checkRequest)
		{
			// agents/checkVolumes has no variables. The whole check request is the POST body, and
			// a Guid comes back.
			var uriTemplate = new UriTemplate(@"agents/checkVolumes");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					checkRequest
				};

			// Both paths carry only the check request.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImages()");

				// In-process dispatch with the check request.
				var res = ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "CheckAgentVolumeImages", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImages()");

				// POST of CheckAgentRecoveryPointsJobRequest.
				var res = ExecuteServiceCall<System.Guid, CheckAgentRecoveryPointsJobRequest>(
					uriTemplate.BindByName(Uri, parameters), checkRequest, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.CheckAgentVolumeImages"/>
		/// </summary>
		/// <param name="checkRequest"></param>
		/// <returns>The execution task</returns>
		public Task<System.Guid> StartCheckAgentVolumeImages(CheckAgentRecoveryPointsJobRequest checkRequest)
		{
			// Async form of CheckAgentVolumeImages.
			var uriTemplate = new UriTemplate(@"agents/checkVolumes");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					checkRequest
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImages()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "CheckAgentVolumeImages", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.CheckAgentVolumeImages()");

				// POST started without blocking.
				var res = StartExecuteServiceCall<System.Guid, CheckAgentRecoveryPointsJobRequest>(
					uriTemplate.BindByName(Uri, parameters), checkRequest, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region CheckAgentVolumeImages
		#region DeleteVolumeImagesSupport

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteVolumeImagesSupport"/>
		/// </summary>
		/// <param name="descriptor"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteVolumeImagesSupport(Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor descriptor)
		{
			// deletesupport has no variables; the descriptor is the POST body.
			var uriTemplate = new UriTemplate(@"deletesupport");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					descriptor
				};

			// Both paths carry only the descriptor.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImagesSupport()");

				// In-process dispatch with the descriptor.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteVolumeImagesSupport", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImagesSupport()");

				// POST of the descriptor; the result is DeleteRecoveryPointsResponse.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor>(
					uriTemplate.BindByName(Uri, parameters), descriptor, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteVolumeImagesSupport"/>
		/// </summary>
		/// <param name="descriptor"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteVolumeImagesSupport(Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor descriptor)
		{
			// Async form of DeleteVolumeImagesSupport.
			var uriTemplate = new UriTemplate(@"deletesupport");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					descriptor
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImagesSupport()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteVolumeImagesSupport", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImagesSupport()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse, Replay.Core.Contracts.RecoveryPoints.VolumeImageDescriptor>(
					uriTemplate.BindByName(Uri, parameters), descriptor, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteVolumeImagesSupport
		#region DeleteVolumeImages

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteVolumeImages"/>
		/// </summary>
		/// <param name="deleteRequest"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteVolumeImages(DeleteVolumeImagesJobRequest deleteRequest)
		{
			// agents/deleteVolumes has no variables; the delete request is the POST body.
			var uriTemplate = new UriTemplate(@"agents/deleteVolumes");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					deleteRequest
				};

			// Both paths carry only the delete request.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImages()");

				// In-process dispatch with the delete request.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteVolumeImages", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImages()");

				// POST of DeleteVolumeImagesJobRequest.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse, DeleteVolumeImagesJobRequest>(
					uriTemplate.BindByName(Uri, parameters), deleteRequest, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteVolumeImages"/>
		/// </summary>
		/// <param name="deleteRequest"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteVolumeImages(DeleteVolumeImagesJobRequest deleteRequest)
		{
			// Async form of DeleteVolumeImages.
			var uriTemplate = new UriTemplate(@"agents/deleteVolumes");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					deleteRequest
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImages()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteVolumeImages", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteVolumeImages()");

				// POST started without blocking.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse, DeleteVolumeImagesJobRequest>(
					uriTemplate.BindByName(Uri, parameters), deleteRequest, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteVolumeImages
		#region IsOrphanRecoveryPoint

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.IsOrphanRecoveryPoint"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public bool IsOrphanRecoveryPoint(string recoveryPointId)
		{
			// rps/isOrphan has no variables. The id is the POST body, and a bool comes back.
			var uriTemplate = new UriTemplate(@"rps/isOrphan");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// The id never appears in the address on either path.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.IsOrphanRecoveryPoint()");

				// In-process dispatch typed as bool.
				var res = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "IsOrphanRecoveryPoint", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.IsOrphanRecoveryPoint()");

				// POST of the id string, with the result read as bool.
				var res = ExecuteServiceCall<bool, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.IsOrphanRecoveryPoint"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<bool> StartIsOrphanRecoveryPoint(string recoveryPointId)
		{
			// Async form; the task yields the bool.
			var uriTemplate = new UriTemplate(@"rps/isOrphan");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.IsOrphanRecoveryPoint()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "IsOrphanRecoveryPoint", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.IsOrphanRecoveryPoint()");

				// POST started without waiting.
				var res = StartExecuteServiceCall<bool, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region IsOrphanRecoveryPoint
		#region SetAgentRecoveryPointCheckSettings

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.SetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="recoveryPointsSettings"></param>
		public void SetAgentRecoveryPointCheckSettings(string agentId, AgentRecoveryPointCheckSettings recoveryPointsSettings)
		{
			// Same template as GetAgentRecoveryPointCheckSettings. The POST verb with a settings
			// body selects the write, where the read uses GET. Example: A7 binds to
			// agents/A7/integritycheck/settings.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// In memory both agentId and the settings object are passed. Over HTTP, agentId is in
			// the path and the settings are the body.
			var operationParameters = new List<object>
				{
					agentId,
					recoveryPointsSettings
				};

			// As noted, the two values travel differently on the two paths.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.SetAgentRecoveryPointCheckSettings()");

				// The non-generic in-memory helper is used because the operation returns nothing.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "SetAgentRecoveryPointCheckSettings", operationParameters);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.SetAgentRecoveryPointCheckSettings()");

				// Here the single type argument is the body type, since the call has no result to
				// type.
				ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.Checks.AgentRecoveryPointCheckSettings>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointsSettings, "POST");

				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.SetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="recoveryPointsSettings"></param>
		/// <returns>The execution task</returns>
		public Task StartSetAgentRecoveryPointCheckSettings(string agentId, AgentRecoveryPointCheckSettings recoveryPointsSettings)
		{
			// Async form of the settings write; it returns a plain Task.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId,
					recoveryPointsSettings
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.SetAgentRecoveryPointCheckSettings()");

				// The non-generic Start helper, so the Task carries no value.
				var res = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "SetAgentRecoveryPointCheckSettings", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.SetAgentRecoveryPointCheckSettings()");

				// POST of the settings body started without waiting.
				var res = StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.Checks.AgentRecoveryPointCheckSettings>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointsSettings, "POST");

				// The mark ends when the write task completes.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region SetAgentRecoveryPointCheckSettings
		#region DeleteOrphanVolumeImagesChains

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteOrphanVolumeImagesChains"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns></returns>
		public DeleteRecoveryPointsResponse DeleteOrphanVolumeImagesChains(string recoveryPointId)
		{
			// rps/deleteOrphanVolumeImagesChains has no variables; the id is the POST body.
			var uriTemplate = new UriTemplate(@"rps/deleteOrphanVolumeImagesChains");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			// The id never appears in the address on either path.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteOrphanVolumeImagesChains()");

				// In-process dispatch of DeleteOrphanVolumeImagesChains.
				var res = ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteOrphanVolumeImagesChains", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteOrphanVolumeImagesChains()");

				// POST of the id string; the result is DeleteRecoveryPointsResponse.
				var res = ExecuteServiceCall<DeleteRecoveryPointsResponse, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.DeleteOrphanVolumeImagesChains"/>
		/// </summary>
		/// <param name="recoveryPointId"></param>
		/// <returns>The execution task</returns>
		public Task<DeleteRecoveryPointsResponse> StartDeleteOrphanVolumeImagesChains(string recoveryPointId)
		{
			// Async form of DeleteOrphanVolumeImagesChains.
			var uriTemplate = new UriTemplate(@"rps/deleteOrphanVolumeImagesChains");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					recoveryPointId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteOrphanVolumeImagesChains()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "DeleteOrphanVolumeImagesChains", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.DeleteOrphanVolumeImagesChains()");

				// POST started without blocking.
				var res = StartExecuteServiceCall<DeleteRecoveryPointsResponse, string>(
					uriTemplate.BindByName(Uri, parameters), recoveryPointId, "POST");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		#endregion #region DeleteOrphanVolumeImagesChains
		#region GetAgentRecoveryPointCheckSettings

		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns></returns>
		public AgentRecoveryPointCheckSettings GetAgentRecoveryPointCheckSettings(string agentId)
		{
			// Read side of the integrity-check settings: a GET on the same address the Set
			// operation POSTs to.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			// In memory the raw agentId is dispatched; over HTTP it is encoded into the path.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

				// The fully qualified type names the same AgentRecoveryPointCheckSettings imported
				// at the top.
				var res = ExecuteInMemoryServiceCall<Replay.Core.Contracts.RecoveryPoints.Checks.AgentRecoveryPointCheckSettings>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAgentRecoveryPointCheckSettings", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

				// GET with no body.
				var res = ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.Checks.AgentRecoveryPointCheckSettings>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <returns>The execution task</returns>
		public Task<AgentRecoveryPointCheckSettings> StartGetAgentRecoveryPointCheckSettings(string agentId)
		{
			// Async form of the settings read.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<AgentRecoveryPointCheckSettings>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "GetAgentRecoveryPointCheckSettings", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

				// GET started without waiting.
				var res = StartExecuteServiceCall<AgentRecoveryPointCheckSettings>(
					uriTemplate.BindByName(Uri, parameters), "GET");

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}
		/// <summary>
		/// Cached ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns></returns>
		public CachedResponse<AgentRecoveryPointCheckSettings> CachedGetAgentRecoveryPointCheckSettings(string agentId, string knownETag)
		{
			// Cached settings read that always uses HTTP, at the same address the Set operation
			// writes to.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

			// knownETag is forwarded and the result is wrapped in CachedResponse.
			var res = ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.Checks.AgentRecoveryPointCheckSettings>(
					uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			performanceLogger.EndMark(tag);
			return res;
		}
		/// <summary>
		/// Async Cached start ReST operation for <see cref="IRecoveryPointsManagementCore.GetAgentRecoveryPointCheckSettings"/>
		/// </summary>
		/// <param name="agentId"></param>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>The execution task</returns>
		public Task<CachedResponse<AgentRecoveryPointCheckSettings>> StartCachedGetAgentRecoveryPointCheckSettings(string agentId, string knownETag)
		{
			// Async cached settings read.
			var uriTemplate = new UriTemplate(@"agents/{agentId}/integritycheck/settings");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var operationParameters = new List<object>
				{
					agentId
				};

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.GetAgentRecoveryPointCheckSettings()");

			var res = StartExecuteServiceCall<AgentRecoveryPointCheckSettings>(
				uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

			// The mark is closed on completion.
			res.ContinueWith(t =>
			{
				performanceLogger.EndMark(tag);
			});
			return res;
		}
		#endregion #region GetAgentRecoveryPointCheckSettings

		#region ExportVolumeImagesTree
		/// <summary>
		/// ReST operation for <see cref="IRecoveryPointsManagementCore.ExportVolumeImagesTree"/>
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The job unique id</returns>
		public System.Guid ExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request)
		{
			// agents/exportVolumeImagesTree has no variables. The export request is the POST body,
			// and a Guid comes back.
			var uriTemplate = new UriTemplate(@"agents/exportVolumeImagesTree");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					request
				};

			// Both paths carry only the export request.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.ExportVolumeImagesTree()");

				// In-process dispatch with the export request.
				var res = ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "ExportVolumeImagesTree", operationParameters);

				performanceLogger.EndMark(tag);
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.ExportVolumeImagesTree()");

				// POST of ExportVolumeImagesTreeJobRequest, with the result read as Guid.
				var res = ExecuteServiceCall<System.Guid, ExportVolumeImagesTreeJobRequest>(
					uriTemplate.BindByName(Uri, parameters), request, "POST");

				performanceLogger.EndMark(tag);
				return res;
			}
		}
		/// <summary>
		/// Async ReST operation for <see cref="IRecoveryPointsManagementCore.ExportVolumeImagesTree"/>
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The execution task</returns>
		public Task<System.Guid> StartExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request)
		{
			// Async form of ExportVolumeImagesTree.
			var uriTemplate = new UriTemplate(@"agents/exportVolumeImagesTree");
			var parameters = new NameValueCollection();
			var operationParameters = new List<object>
				{
					request
				};

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.ExportVolumeImagesTree()");

				// The in-memory task is returned as is.
				var res = StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement", "ExportVolumeImagesTree", operationParameters);

				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.RecoveryPoints.IRecoveryPointsManagement.ExportVolumeImagesTree()");

				// POST started without blocking.
				var res = StartExecuteServiceCall<System.Guid, ExportVolumeImagesTreeJobRequest>(
					uriTemplate.BindByName(Uri, parameters), request, "POST");

				// The mark ends when the export task completes, in any state.
				res.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return res;
			}
		}

		#endregion #region ExportVolumeImagesTree
	}
}
