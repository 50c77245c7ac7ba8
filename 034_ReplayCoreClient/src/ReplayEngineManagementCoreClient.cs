/*
 * Wraps the replay engine management service's "config" and "connections" endpoints in a client
 * that either sends HTTP requests to URIs under "replayEngine/" or, when DoInMemoryCalls is set,
 * dispatches each call by contract interface name and method name with a positional argument list.
 * Each operation has a blocking form and a Start form that returns a Task. Read operations also
 * have Cached forms that take a known ETag and return a CachedResponse; these call
 * ExecuteServiceCall directly without checking DoInMemoryCalls. Every call is wrapped in StartMark
 * and EndMark on the current WebPerformanceLogger. The only state shared between calls is the base
 * Uri and the two flags set in the constructor.
 */
#pragma warning disable 1591
namespace Replay.Core.Client {
    
    /// <summary>
    /// Builds on WCFClientBase.ClientBase, which supplies Uri, the flags, the ExecuteServiceCall
    /// and ExecuteInMemoryServiceCall helpers and their Start variants, and ResetConnection(Uri).
    /// The constructor is internal, so instances can only be created from within this assembly.
    /// </summary>
    public class ReplayEngineManagementCoreClient : WCFClientBase.ClientBase, IReplayEngineManagementCoreClient {
        
        /// <summary>
        /// Instanciate a client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement
        /// </summary>
        /// <param name="clientProxy">Proxy to use for this client. Can be a CookieClientProxy.</param>
        /// <param name="uri">Base URI for this service. Do not include the name of the service. </param>
        /// <param name="includeTimestampIntoRequest">Append a timestamp at the end of the URI. Prevents caching on the retrieved element.</param>
        /// <param name="doInMemoryCalls">Indicate wether or not the service call should be made in memory, or through an actual http call. Note that this means no HTTP interceptor will be called.</param>
        internal ReplayEngineManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new System.Uri(uri, "replayEngine/")) {
            base.DoInMemoryCalls = doInMemoryCalls;
            // Every request built afterwards picks up this setting. The only per-call choice these
            // methods make themselves is the DoInMemoryCalls branch.
            base.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        /// <summary>
        /// Attempts to reconnect.
        /// </summary>
        public void ResetConnection() {
            // Passes the current Uri back to the base, so the reconnect targets the same root that
            // already includes "replayEngine/", not the uri originally passed to the constructor.
            this.ResetConnection(this.Uri);
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()
        /// </summary>
        public Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration GetConfiguration() {
            // "config" has no template variables, so parameters stays empty and binding adds only
            // "config" to the service root.
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            // args is the positional argument list for in-memory dispatch. It stays empty because
            // GetConfiguration takes no arguments.
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // The same flag decides the path in every non-cached method: in-memory dispatch
            // identified by name strings, or an HTTP call to a bound URI.
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // The tag pairs StartMark with EndMark. When Current is a
                // WebPerformanceLoggerImplementation, each call gets its own new GUID, so calls
                // that overlap keep separate marks. Any other logger receives an empty string as
                // the tag for every call.
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
                // The service is found by the interface and method name strings, not by a URI. The
                // template and parameters play no part in this branch.
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "GetConfiguration", args);
                // EndMark runs only if the call returns normally. An exception from the call
                // propagates before this line, so the mark is never ended.
                performanceLogger.EndMark(tag);
                return result;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
                // A GET to the service root plus "config", with the response read as a
                // ReplayEngineConfiguration.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
                
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration> StartGetConfiguration() {
            // Same "config" template and empty parameters as GetConfiguration, so the async form
            // addresses the same resource.
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
                // Starts the in-memory dispatch and returns without waiting. The mark stays open
                // until the task finishes.
                var task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "GetConfiguration", args);
                // ContinueWith with no options runs whether the task succeeds, faults or is
                // cancelled, so the mark is ended in every outcome. The continuation task is
                // discarded, so EndMark may run after the caller has already observed completion.
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                // The original task is returned, not the continuation, so callers see the service
                // result and its exceptions directly.
                return task;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
                // The same GET as the blocking form, started asynchronously. EndMark is attached
                // below in the same way as in the in-memory branch.
                var task = this.StartExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration> CachedGetConfiguration(string knownETag) {
            // Targets the same "config" URI as GetConfiguration, but adds the caller's ETag to the
            // request.
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // There is no DoInMemoryCalls branch here. The cached form always goes through
            // ExecuteServiceCall, and args is never used.
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
            // knownETag is passed as the third argument, and the result comes back wrapped in
            // CachedResponse rather than as a bare configuration. EndMark is skipped if the call
            // throws.
            var result = this.ExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
            
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>> StartCachedGetConfiguration(string knownETag) {
            // The async cached form uses the same template and ETag handling as
            // CachedGetConfiguration and also skips the in-memory path.
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConfiguration()");
            // Returns a task of CachedResponse. The mark is closed by the continuation, not by the
            // caller.
            var task = this.StartExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            // Runs on any completion state, so a faulted cached request still ends its mark.
            task.ContinueWith((t) => {
                performanceLogger.EndMark(tag);
            });
            
            return task;
            
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()
        /// </summary>
        public void SetConfiguration(Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration configuration) {
            // Writing uses the same "config" resource as reading; POST here versus GET there is
            // what tells them apart.
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // In memory, the configuration goes as the single positional argument. Over HTTP it is
            // sent as the request body instead, and parameters stays empty.
            args.Add(configuration);
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()");
                // The non-generic in-memory call returns nothing, which matches the void
                // signature.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "SetConfiguration", args);
                performanceLogger.EndMark(tag);
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()");
                // POSTs the configuration as the body to the service root plus "config". The
                // generic argument names ReplayEngineConfiguration, and whatever the call returns
                // is discarded.
                this.ExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), configuration, "POST");
                performanceLogger.EndMark(tag);
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()
        /// </summary>
        public System.Threading.Tasks.Task StartSetConfiguration(Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration configuration) {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // Same argument list as the blocking form; only the in-memory branch reads it.
            args.Add(configuration);
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()");
                // The non-generic start returns a plain Task, so the caller can await completion
                // but gets no value back.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "SetConfiguration", args);
                // Ends the mark once the in-memory set finishes, whatever its outcome.
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.SetConfiguration()");
                // Async POST with the configuration as the body. The returned task is typed by its
                // generic argument but is handed back as a plain Task.
                var task = this.StartExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>(template.BindByName(this.Uri, parameters), configuration, "POST");
                // Ends the mark after the POST task completes, including on failure.
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()
        /// </summary>
        public Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection GetConnections() {
            // "connections" has no variables and no body, so the two branches differ only in how
            // the call is routed.
            System.UriTemplate template = new System.UriTemplate("connections");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
                // In memory, GetConnections is dispatched with an empty argument list and yields a
                // ReplayEngineConnectionInfoCollection.
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "GetConnections", args);
                performanceLogger.EndMark(tag);
                return result;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
                // Over HTTP, a GET to the service root plus "connections" is read as the same
                // collection type.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>(template.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
                
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection> StartGetConnections() {
            // Async version of GetConnections with identical routing.
            System.UriTemplate template = new System.UriTemplate("connections");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
                // Returns the task without waiting; the mark stays open until the continuation
                // below runs.
                var task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "GetConnections", args);
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
                // Async GET of the connection collection. The continuation ends the mark.
                var task = this.StartExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>(template.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection> CachedGetConnections(string knownETag) {
            // Targets the same "connections" URI with an ETag. As with CachedGetConfiguration, it
            // does not check DoInMemoryCalls.
            System.UriTemplate template = new System.UriTemplate("connections");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
            // Returns the collection wrapped in CachedResponse; knownETag is passed through
            // unchanged.
            var result = this.ExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
            
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>> StartCachedGetConnections(string knownETag) {
            // The async cached form of GetConnections uses the same ETag argument and always goes
            // through StartExecuteServiceCall.
            System.UriTemplate template = new System.UriTemplate("connections");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.GetConnections()");
            // The task result is a CachedResponse of the collection, and the mark is closed by the
            // continuation.
            var task = this.StartExecuteServiceCall<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith((t) => {
                performanceLogger.EndMark(tag);
            });
            
            return task;
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()
        /// </summary>
        public void CloseConnection(string id) {
            // Unlike the other operations, this template has a variable. BindByName fills {id}
            // from the entry named "id" in parameters, so the key below must match the template
            // text.
            System.UriTemplate template = new System.UriTemplate("connections/{id}");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            // The URI gets the ParameterEncoder output, not the raw id. For example, a value
            // containing characters that are special in a path is passed through Encode before it
            // becomes a segment after "connections/".
            parameters.Add("id", WCFClientBase.ParameterEncoder.Encode(id));
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // The in-memory path gets the raw, unencoded id, so the two branches can pass
            // different forms of the same value.
            args.Add(id);
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()");
                // Dispatches CloseConnection by name with the raw id. Nothing is returned.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "CloseConnection", args);
                performanceLogger.EndMark(tag);
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()");
                // Sends a DELETE to "connections/{id}" with no body and no result. The closed
                // connection is identified only by the bound URI.
                this.ExecuteServiceCall(template.BindByName(this.Uri, parameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }
        
        /// <summary>
        /// Client for Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()
        /// </summary>
        public System.Threading.Tasks.Task StartCloseConnection(string id) {
            System.UriTemplate template = new System.UriTemplate("connections/{id}");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            // Encodes the id the same way as the blocking form so both address the same URI.
            parameters.Add("id", WCFClientBase.ParameterEncoder.Encode(id));
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            // The raw id again goes to the in-memory argument list.
            args.Add(id);
            if (this.DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()");
                // Plain Task: the caller learns only whether the close completed, faulted or was
                // cancelled.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement", "CloseConnection", args);
                // Ends the mark once the in-memory close task finishes, whatever its outcome.
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
                
            }
            else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.ReplayEngine.IReplayEngineManagement.CloseConnection()");
                // Async DELETE to the bound connection URI. The continuation below ends the mark
                // regardless of the outcome.
                var task = this.StartExecuteServiceCall(template.BindByName(this.Uri, parameters), "DELETE");
                task.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });
                
                return task;
            }
        }
    }
}
#pragma warning restore 1591
