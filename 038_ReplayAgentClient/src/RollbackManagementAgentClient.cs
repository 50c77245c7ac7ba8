/*
 * Client proxy for the agent's rollback service. Each operation comes as a blocking method and a
 * Task-returning "Start" form. At call time it either dispatches in memory, by contract interface
 * name, method name and a positional argument list, or sends an HTTP request whose URL is a
 * UriTemplate bound to this client's rollback base address. Every call is bracketed by a
 * WebPerformanceLogger start mark and end mark, labelled with the contract method name. The two
 * cached status methods skip the in-memory path and always go over HTTP with a caller-supplied
 * ETag. DoInMemoryCalls, set in the constructor, is the switch the other methods test on each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Rollback;
using WCFClientBase;
using Replay.Profiling;

namespace Replay.Agent.Client
{
	/// <summary>
	/// Sends rollback management requests to the agent. WCF-compatible proxy.
	/// </summary>
	public class RollbackManagementAgentClient : ClientBase, IRollbackManagementAgentClient
	{
        #region Constructors

        internal RollbackManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "rollback/"))
        {
            // DoInMemoryCalls is read at the start of every non-cached operation below and picks
            // the in-memory or HTTP branch. Both values are stored on inherited members.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
	    }

		#endregion

		/// <summary>
		/// Reset the HttpClient connection
		/// </summary>
		public void ResetConnection()
		{
			// Uri here is the already-resolved ".../rollback/" address from the constructor, so
			// the reset targets this client's own endpoint and not the uri originally passed in.
			ResetConnection(Uri);
		}
        
		/// <summary>
		/// Fetches the current mount/dismount status with a GET on the rollback base address
		/// itself, or through the in-memory contract method of the same name.
		/// </summary>
		public RollbackMountDismountStatus GetRollbackMountDismountStatus()
		{
            // An empty template binds to the base address unchanged, so the request goes to
            // ".../rollback/" with no extra path segment.
            UriTemplate uri = new UriTemplate("");
			// No query parameters are used by this operation, so the bound URL carries no query
			// string.
			var queryParams = new NameValueCollection();
			// The in-memory dispatcher receives arguments positionally. This operation takes none,
			// so the list stays empty.
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    // A fresh GUID is generated only when the current logger is a
			    // WebPerformanceLoggerImplementation. Each call then gets its own tag, and
			    // StartMark and EndMark pair up even when calls overlap.
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			    // The interface name and method name strings must match the contract exactly,
			    // since they are the only way the in-memory path finds its target.
			    var result = ExecuteInMemoryServiceCall<RollbackMountDismountStatus>("Replay.Agent.Contracts.Rollback.IRollbackManagement", "GetRollbackMountDismountStatus", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			    return result;
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			    // The HTTP branch deserializes the GET response into RollbackMountDismountStatus.
			    // An exception from the call propagates to the caller without reaching EndMark
			    // below.
			    var result = ExecuteServiceCall<RollbackMountDismountStatus>(uri.BindByName(Uri, queryParams), "GET");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			    return result;
			}
		}

        /// <summary>
        /// Task-returning form of GetRollbackMountDismountStatus. It uses the same URL, verb and
        /// profiling label, but it returns before the work completes.
        /// </summary>
        public Task<RollbackMountDismountStatus> StartGetRollbackMountDismountStatus()
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    // The logger is captured into a local so the continuation ends its mark on the
			    // same instance that started it, even if WebPerformanceLogger.Current refers to
			    // another logger by the time the task finishes.
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			    Task<RollbackMountDismountStatus> task = StartExecuteInMemoryServiceCall<RollbackMountDismountStatus>("Replay.Agent.Contracts.Rollback.IRollbackManagement", "GetRollbackMountDismountStatus", parameters);
			    // ContinueWith with default options runs whether the task succeeds, faults or is
			    // cancelled, so the mark is ended in every outcome. The continuation task is not
			    // returned, so callers await the original task and see its own result or
			    // exception.
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			    Task<RollbackMountDismountStatus> task = StartExecuteServiceCall<RollbackMountDismountStatus>(uri.BindByName(Uri, queryParams), "GET");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		
        /// <summary>
        /// Always goes over HTTP, whatever DoInMemoryCalls says, because the ETag handling is only
        /// offered by the HTTP call. It shares the profiling label of the plain status call.
        /// </summary>
        public CachedResponse<RollbackMountDismountStatus> CachedGetRollbackMountDismountStatus(string knownETag)
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			// knownETag is handed to the base call together with the GET, and the result comes
			// back wrapped in CachedResponse rather than as a bare status.
			var result = ExecuteServiceCall<RollbackMountDismountStatus>(uri.BindByName(Uri, queryParams), "GET", knownETag);
			Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			return result;
		}
        
        /// <summary>
        /// Asynchronous cached form. Like the blocking cached method it has no in-memory branch,
        /// and it ends its profiling mark through a continuation on the captured logger.
        /// </summary>
        public Task<CachedResponse<RollbackMountDismountStatus>> StartCachedGetRollbackMountDismountStatus(string knownETag)
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.GetRollbackMountDismountStatus()");
			// The generic argument is the payload type. The base call still returns a task of
			// CachedResponse for it, matching this method's return type.
			Task<CachedResponse<RollbackMountDismountStatus>> task = StartExecuteServiceCall<RollbackMountDismountStatus>(uri.BindByName(Uri, queryParams), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}


		/// <summary>
		/// Starts a rollback by POSTing the request to the rollback base address, or by passing it
		/// to the in-memory StartRollback. No result is returned on either path.
		/// </summary>
		public void StartRollback(StartRollbackRequest request)
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			// The request becomes the single positional argument for the in-memory dispatch. Its
			// position must match the contract method's parameter order.
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartRollback()");
			    ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartRollback", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartRollback()");
			    // The single type argument names the request body type. This overload sends the
			    // body with POST and returns nothing.
			    ExecuteServiceCall<StartRollbackRequest>(uri.BindByName(Uri, queryParams), request, "POST");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
		}

        /// <summary>
        /// Task-returning form of StartRollback. The doubled "Start" comes from prefixing the
        /// asynchronous form of the operation named StartRollback.
        /// </summary>
        public Task StartStartRollback(StartRollbackRequest request)
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartRollback()");
			    Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartRollback", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartRollback()");
			    Task task = StartExecuteServiceCall<StartRollbackRequest>(uri.BindByName(Uri, queryParams), request, "POST");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
        
		/// <summary>
		/// Cancels a rollback with an HTTP DELETE on the same base address that StartRollback POSTs
		/// to, so the verb alone tells the two operations apart over HTTP.
		/// </summary>
		public void CancelRollback()
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.CancelRollback()");
			    ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "CancelRollback", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.CancelRollback()");
			    // No body and no response type are involved here; only the URL and the DELETE verb
			    // are sent.
			    ExecuteServiceCall(uri.BindByName(Uri, queryParams), "DELETE");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
		}

        /// <summary>
        /// Asynchronous cancel. It has the same URL and verb as CancelRollback, and the profiling
        /// mark ends when the returned task completes.
        /// </summary>
        public Task StartCancelRollback()
		{
            UriTemplate uri = new UriTemplate("");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.CancelRollback()");
			    Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "CancelRollback", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.CancelRollback()");
			    Task task = StartExecuteServiceCall(uri.BindByName(Uri, queryParams), "DELETE");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
        
		/// <summary>
		/// Partitions disks by POSTing the request to ".../rollback/partition" and returns the
		/// deserialized PartitionResponse, or routes the same request through the in-memory
		/// PartitionDisks.
		/// </summary>
		public PartitionResponse PartitionDisks(PartitionRequest request)
		{
            UriTemplate uri = new UriTemplate(@"partition");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.PartitionDisks()");
			    var result = ExecuteInMemoryServiceCall<PartitionResponse>("Replay.Agent.Contracts.Rollback.IRollbackManagement", "PartitionDisks", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			    return result;
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.PartitionDisks()");
			    // The first type argument is the response type to deserialize into, and the second
			    // is the request body type sent with POST.
			    var result = ExecuteServiceCall<PartitionResponse, PartitionRequest>(uri.BindByName(Uri, queryParams), request, "POST");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			    return result;
			}
		}

        /// <summary>
        /// Asynchronous partition call. The returned task carries the PartitionResponse, and the
        /// profiling mark is ended by a continuation that the caller does not see.
        /// </summary>
        public Task<PartitionResponse> StartPartitionDisks(PartitionRequest request)
		{
            UriTemplate uri = new UriTemplate(@"partition");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.PartitionDisks()");
			    Task<PartitionResponse> task = StartExecuteInMemoryServiceCall<PartitionResponse>("Replay.Agent.Contracts.Rollback.IRollbackManagement", "PartitionDisks", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.PartitionDisks()");
			    Task<PartitionResponse> task = StartExecuteServiceCall<PartitionResponse, PartitionRequest>(uri.BindByName(Uri, queryParams), request, "POST");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
        
		/// <summary>
		/// Asks the agent to mount the databases described by remountDatabases, with an HTTP PUT to
		/// ".../rollback/mount" or an in-memory call.
		/// </summary>
		public void StartMounting(RemountDatabases remountDatabases)
		{
            UriTemplate uri = new UriTemplate(@"mount");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(remountDatabases);
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartMounting()");
			    ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartMounting", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartMounting()");
			    // A PUT with a body and no response type; the call only signals that the mount has
			    // been requested.
			    ExecuteServiceCall<RemountDatabases>(uri.BindByName(Uri, queryParams), remountDatabases, "PUT");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
		}

        /// <summary>
        /// Asynchronous mount request. It uses the same path, verb and payload as StartMounting and
        /// returns a Task with no result.
        /// </summary>
        public Task StartStartMounting(RemountDatabases remountDatabases)
		{
            UriTemplate uri = new UriTemplate(@"mount");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(remountDatabases);
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartMounting()");
			    Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartMounting", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartMounting()");
			    Task task = StartExecuteServiceCall<RemountDatabases>(uri.BindByName(Uri, queryParams), remountDatabases, "PUT");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
        
		/// <summary>
		/// Dismount uses the same payload type and the same PUT verb as mount. Over HTTP only the
		/// "dismount" path segment tells the two requests apart, so the templates must stay
		/// distinct.
		/// </summary>
		public void StartDismounting(RemountDatabases remountDatabases)
		{
            UriTemplate uri = new UriTemplate(@"dismount");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(remountDatabases);
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartDismounting()");
			    ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartDismounting", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartDismounting()");
			    // Sends remountDatabases as the PUT body to ".../rollback/dismount"; no response
			    // body is read.
			    ExecuteServiceCall<RemountDatabases>(uri.BindByName(Uri, queryParams), remountDatabases, "PUT");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
		}

        /// <summary>
        /// Asynchronous dismount request, mirroring StartDismounting with the logger captured for
        /// the continuation.
        /// </summary>
        public Task StartStartDismounting(RemountDatabases remountDatabases)
		{
            UriTemplate uri = new UriTemplate(@"dismount");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(remountDatabases);
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartDismounting()");
			    Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "StartDismounting", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.StartDismounting()");
			    Task task = StartExecuteServiceCall<RemountDatabases>(uri.BindByName(Uri, queryParams), remountDatabases, "PUT");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
        
		/// <summary>
		/// Issues a GET to ".../rollback/determinateAutomaticallyAcquiringReplayEngineAddress" with
		/// no arguments. No response value is read back, so callers learn only whether the call
		/// completed or threw.
		/// </summary>
		public void DeterminateAutomaticallyAcquiringReplayEngineAddress()
		{
            UriTemplate uri = new UriTemplate(@"determinateAutomaticallyAcquiringReplayEngineAddress");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");
			    ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "DeterminateAutomaticallyAcquiringReplayEngineAddress", parameters);
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
			else
			{
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    Replay.Profiling.WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");
			    // The untyped overload sends the GET without deserializing any response body.
			    ExecuteServiceCall(uri.BindByName(Uri, queryParams), "GET");
			    Replay.Profiling.WebPerformanceLogger.Current.EndMark(tag);
			}
		}

        /// <summary>
        /// Asynchronous form of the address determination call. The returned Task completes or
        /// faults with the underlying call, and the profiling mark ends either way.
        /// </summary>
        public Task StartDeterminateAutomaticallyAcquiringReplayEngineAddress()
		{
            UriTemplate uri = new UriTemplate(@"determinateAutomaticallyAcquiringReplayEngineAddress");
			var queryParams = new NameValueCollection();
			var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");
			    Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRollbackManagement", "DeterminateAutomaticallyAcquiringReplayEngineAddress", parameters);
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			} 
            else
			{
			    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			    string tag = Replay.Profiling.WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; 
			    performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");
			    Task task = StartExecuteServiceCall(uri.BindByName(Uri, queryParams), "GET");
			    task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
	}
}
