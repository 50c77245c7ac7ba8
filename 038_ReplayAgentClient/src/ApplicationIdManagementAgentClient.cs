/*
 * Wraps one remote operation, fetching a Guid, in four call shapes: blocking, task-returning, and
 * two forms that carry a known ETag. The constructor fixes the endpoint under an "id/" segment and
 * records whether calls run in memory. GetId and StartGetId branch on that flag: the in-memory
 * route dispatches by contract interface name and method name, and the HTTP route binds a URI
 * template to the base address and issues a GET. Every call is bracketed by StartMark and EndMark
 * on the current performance logger, and a per-call tag pairs the two marks. The cached forms
 * ignore the flag and always take the HTTP route.
 */
namespace Replay.Agent.Client
{
    public class ApplicationIdManagementAgentClient : WCFClientBase.ClientBase, Replay.Agent.Client.IApplicationIdManagementAgentClient
    {
        
        /// <summary>
        /// The relative "id/" is resolved against uri by System.Uri rules. A base path ending in
        /// /agent/ becomes /agent/id/, but a base ending in /agent with no slash loses that last
        /// segment and becomes /id/.
        /// </summary>
        internal ApplicationIdManagementAgentClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new System.Uri(uri, "id/"))
        {
            // Both switches are stored before any call is made. DoInMemoryCalls picks the branch
            // in GetId and StartGetId; IncludeTimestampIntoRequest is only handed to the base and
            // is not read in this class.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        /// <summary>
        /// Passes the base its own suffixed address, so the reset targets the same "id/" endpoint
        /// that the calls use.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }
        /// <summary>
        ///  Gets the application id as a Guid
        /// </summary>
        public System.Guid GetId()
        {
            // The template has no placeholders, so pathParameters stays empty and binding adds
            // nothing to the address.
            System.UriTemplate uriTemplate = new System.UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            // Argument list for the in-memory dispatch; GetId takes no arguments, hence capacity
            // zero.
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(0);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh Guid string is made only when the current logger is the concrete
                // implementation type. For any other logger the tag stays empty and no Guid is
                // generated. The same tag is passed to EndMark to close this mark.
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");
                System.Guid response;
                // The in-memory route identifies the operation only by these two strings and the
                // argument list; no URI or verb is involved.
                response = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Common.Contracts.ApplicationId.IApplicationIdManagement", "GetId", parameterValues);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");
                System.Guid response;
                // Binding against this.Uri, which already ends in "id/", yields the request
                // address, fetched with GET.
                response = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, pathParameters), "GET");
                performanceLogger.EndMark(tag);
                return response;
            }
        }
        /// <summary>
        ///  Gets the application id as a Guid
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartGetId()
        {
            System.UriTemplate uriTemplate = new System.UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(0);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");

                // The task is returned as soon as the call starts, and StartMark has already run,
                // so the mark spans the whole asynchronous call.
                System.Threading.Tasks.Task<System.Guid> task = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Common.Contracts.ApplicationId.IApplicationIdManagement", "GetId", parameterValues);
                // A ContinueWith with no options runs whether the task succeeded, faulted or was
                // cancelled, so EndMark is reached in each outcome. The caller gets the original
                // task rather than this continuation, so awaiting it does not wait for EndMark.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");

                System.Threading.Tasks.Task<System.Guid> task = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, pathParameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        ///  Gets the application id as a Guid, using If-None-Match header to reduce the number of bytes transferred
        /// </summary>
        public WCFClientBase.CachedResponse<System.Guid> CachedGetId(string knownETag)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(0);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            // The profiling label is the same one plain GetId uses, so cached and uncached calls
            // cannot be told apart in the marks.
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");
            WCFClientBase.CachedResponse<System.Guid> response;
            // Unlike GetId, there is no DoInMemoryCalls check: this overload always goes over
            // HTTP. It passes knownETag to the base and returns the CachedResponse wrapper rather
            // than a bare Guid.
            response = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, pathParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return response;
        }
        /// <summary>
        ///  Gets the application id as a Guid, using If-None-Match header to reduce the number of bytes transferred
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedGetId(string knownETag)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(0);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()");
            // Works like CachedGetId but returns the task at once; the HTTP route is used even
            // when DoInMemoryCalls is set.
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> task = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, pathParameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
    }
}
