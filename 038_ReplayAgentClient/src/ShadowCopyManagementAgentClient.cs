/*
 * Wraps the agent's shadow copy management operation for reading the VSS writer list behind a
 * client object rooted at the "shadowcopy/" address. Each call either runs the contract method in
 * process, by interface and method name, or sends an HTTP GET to the bound "writers/" address; the
 * DoInMemoryCalls flag set at construction picks the path. Every variant opens a performance mark
 * before the call and closes it afterwards. Blocking calls close the mark in a finally block, and
 * task-returning calls close it in a continuation. The cached variants always go over HTTP and
 * pass a known ETag along.
 */
using System;
using System.Diagnostics.Contracts;
using System.ServiceModel;
using Replay.Common.Contracts.Transfer;
using WCFClientBase;

namespace Replay.Agent.Client
{
    /// <summary>
    /// The base class supplies Uri, DoInMemoryCalls, IncludeTimestampIntoRequest and the Execute
    /// helpers that every method here calls.
    /// </summary>
    public class ShadowCopyManagementAgentClient : ClientBase, IShadowCopyManagementAgentClient
    {
        internal ShadowCopyManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "shadowcopy/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Hands the base-class reset this client's own "shadowcopy/" address rather than the agent
        /// root.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(this.Uri);
        }
     
        /// <summary>
        /// The branch is chosen again on every call, so the same instance never mixes paths for one
        /// request.
        /// </summary>
        public Replay.Common.Contracts.Transfer.GetVssWritersResponse GetWriters()
        {
            var _uriTemplate = new System.UriTemplate("writers/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();


            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                // Only the concrete logger implementation gets a unique GUID tag; for any other
                // logger the tag is empty, so StartMark and EndMark are called with a tag that
                // cannot tell concurrent calls apart.
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");
                try
                {
                   // In process, the call is named by contract interface and operation; the
                   // parameter list is empty because GetWriters takes no arguments.
                   return ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Agent.Contracts.Transfer.IShadowCopyManagement", "GetWriters", _parameterValues);
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }

            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");
                try
                {
                  return ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(_uriTemplate.BindByName(this.Uri, _parameters), "GET");
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }
        }

        /// <summary>
        /// The mark stays open until the task completes. ContinueWith runs on success, fault or
        /// cancellation, but its own task is discarded, so awaiting the returned task does not wait
        /// for EndMark.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> StartGetWriters()
        {
            var _uriTemplate = new System.UriTemplate("writers/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();
            
            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");
              var _task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Agent.Contracts.Transfer.IShadowCopyManagement", "GetWriters", _parameterValues);
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");

           var _task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(_uriTemplate.BindByName(this.Uri, _parameters), "GET");
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
        }
     
        /// <summary>
        /// Unlike GetWriters, this ignores DoInMemoryCalls and always issues the HTTP GET, because
        /// only the ETag-aware HTTP overload is used.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> CachedGetWriters(string knownETag)
        {
            var _uriTemplate = new System.UriTemplate("writers/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();


            
            var _performanceLogger = Profiling.WebPerformanceLogger.Current;
            var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");
            try
            {
               // The caller's knownETag goes to the base helper with the request, and the result
               // comes back wrapped in CachedResponse rather than as a bare response.
               return ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(_uriTemplate.BindByName(this.Uri, _parameters), "GET", knownETag);
            }
            finally
            {
                _performanceLogger.EndMark(_tag);
            }
        }

        /// <summary>
        /// Asynchronous form of CachedGetWriters: it always uses HTTP, and the mark is closed by a
        /// continuation that nobody awaits.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> StartCachedGetWriters(string knownETag)
        {
            var _uriTemplate = new System.UriTemplate("writers/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();

            
            var _performanceLogger = Profiling.WebPerformanceLogger.Current;
            var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Transfer.IShadowCopyManagement.GetWriters()");

           var _task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(_uriTemplate.BindByName(this.Uri, _parameters), "GET", knownETag);
            _task.ContinueWith(t =>
            {
                _performanceLogger.EndMark(_tag);
            });
            return _task;
        }
    }
}
