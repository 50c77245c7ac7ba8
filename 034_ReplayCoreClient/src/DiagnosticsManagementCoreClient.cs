/*
 * Provides a client for a diagnostics service: it reads the log as a stream and asks the service
 * to restart, each with a blocking and a Task-returning form. Every request resolves against a
 * base address ending in "diag/". Log reads always go over HTTP GET to "log/". Restarts go either
 * to an in-process call or to HTTP DELETE on "service/", depending on the in-memory flag. Each
 * restart is bracketed by start and end marks on the current performance logger.
 */
namespace Replay.Core.Client
{
   using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using Replay.Profiling;
    using WCFClientBase;
    
    public class DiagnosticsManagementCoreClient : ClientBase, IDiagnosticsManagementCoreClient, Replay.Agent.Client.IDiagnosticsManagementAgentClient
    {
        internal DiagnosticsManagementCoreClient(
            IClientAuthentication clientProxy, Uri uri,
            bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
            base(
                clientProxy, new Uri(uri, "diag/"))
        {
            // Decides whether restart requests bypass HTTP; log requests ignore this flag.
            this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        /// <summary>
        /// Resets the client to use the original configured URI.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }
        /// <summary>
        /// Returns the diagnostics log.
        /// </summary>
        /// <returns>The diagnostics log.</returns>
        public System.IO.Stream GetLog()
        {
            var resourceUri = new UriTemplate("log/");
            var queryString = new NameValueCollection();
            var arguments = new List<object>();
            return this.StreamExecuteServiceCall(resourceUri.BindByName(this.Uri, queryString), "GET");
        }
        /// <summary>
        /// Returns the diagnostics log.
        /// </summary>
        /// <returns>The diagnostics log.</returns>
        public System.Threading.Tasks.Task<System.IO.Stream> StartGetLog()
        {
            var resourceUri = new UriTemplate("log/");
            var queryString = new NameValueCollection();
            var arguments = new List<object>();
            return this.StartStreamExecuteServiceCall(resourceUri.BindByName(this.Uri, queryString), "GET");
        }
        /// <summary>
        /// Restarts the service.
        /// </summary>
        public void RestartService()
        {
            var resourceUri = new UriTemplate("service/");
            var queryString = new NameValueCollection();
            var arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                // The logger is fetched for each call, so marks go to whichever logger is current
                // on this thread.
                var performanceLogger = WebPerformanceLogger.Current;
                // Only the WebPerformanceLoggerImplementation logger gets a fresh GUID, so that
                // concurrent marks can be paired with their end marks.
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement.RestartService()");
                // The operation is addressed by contract and method name rather than by URL, so
                // the resource URI is not used on this path.
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement", "RestartService", arguments);
                // If the call throws, this end mark is skipped and the mark stays open.
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement.RestartService()");
                // The restart is expressed as DELETE on the "service/" resource.
                this.ExecuteServiceCall(resourceUri.BindByName(this.Uri, queryString), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }
        /// <summary>
        /// Restarts the service.
        /// </summary>
        public System.Threading.Tasks.Task StartRestartService()
        {
            var resourceUri = new UriTemplate("service/");
            var queryString = new NameValueCollection();
            var arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement.RestartService()");
                var task = this.StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement", "RestartService", arguments);
                // The continuation runs whether the task succeeds or faults. The caller receives
                // the original task, so it can complete before EndMark runs.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Diagnostics.IDiagnosticsManagement.RestartService()");
                var task = this.StartExecuteServiceCall(resourceUri.BindByName(this.Uri, queryString), "DELETE");
                // The end mark is again attached as a continuation, and the original task is
                // returned unchanged.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
        }
   }
}
