#region Designer generated code

using System;

namespace Replay.Core.Client
{
    /// <summary>
    /// Core client for managing the Service Host.
    /// </summary>
    public class ServiceHostManagementCoreClient : WCFClientBase.ClientBase, IServiceHostManagementCoreClient, Replay.Agent.Client.IServiceHostManagementAgentClient
    {
        /// <summary>
        /// Creates a core client for managing the Service Host.
        /// </summary>
        /// <param name="clientProxy">An authentication proxy used for rest calls.</param>
        /// <param name="uri">The root URL of the service.</param>
        /// <param name="doInMemoryCalls">Indicates that the in memory service calls should be used instead of http calls.</param>
        /// <param name="includeTimestampIntoRequest">Indicates if a timestamp should be included in the request.</param>
        internal ServiceHostManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new System.Uri(uri, "servicehost/"))
        {
            // DoInMemoryCalls is read on every call, not once here. Each operation picks the
            // in-process path or the HTTP path at call time.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

		/// <summary>
		/// Resets the connection to the server that is being communicated with.
		/// </summary>
        public void ResetConnection()
        {
            // this.Uri already ends in "servicehost/", because the constructor passes the combined
            // Uri to the base. The reset therefore targets the same root that all templates below
            // are bound against.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Gets the configuration for the service host.
        /// </summary>
        /// <returns>The configuration for the service host.</returns>
        public Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration GetConfiguration()
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            // The parameters list is used only by the in-memory branch, where its items are passed
            // positionally to the named operation. The HTTP branch ignores it.
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh Guid is made only when the current logger is a
                // WebPerformanceLoggerImplementation, so each call gets its own tag and EndMark
                // closes the mark this call opened, even when several calls overlap. Any other
                // logger gets string.Empty and no Guid is generated.
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

                // The interface and method names are plain strings and must match the contract
                // members exactly, since the in-memory call finds the operation by these names.
                // Renaming a contract member without updating them breaks only the in-memory path.
                Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration result = ExecuteInMemoryServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "GetConfiguration", parameters);

                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

                Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration result = ExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), "GET");
                
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Starts the execution of the service call GetConfiguration. The result can be obtained from the returned task.
        /// </summary>
        /// <returns>The configuration for the service host.</returns>
        public System.Threading.Tasks.Task<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration> StartGetConfiguration()
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                // The logger instance is captured here. The continuation calls EndMark on this
                // instance, not on whatever WebPerformanceLogger.Current is when the task
                // finishes, so start and end always go to the same logger.
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

                var task = StartExecuteInMemoryServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "GetConfiguration", parameters);
                // ContinueWith with no options runs whether the task completes, faults or is
                // cancelled, so the mark is closed in every outcome. The caller gets the original
                // task, not the continuation. Its result or exception is therefore unchanged, and
                // the end mark may be written slightly after the caller sees completion.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
            else
            {
                // The HTTP branch opens its mark before the request is issued. The measured time
                // therefore includes URI binding and sending, not only waiting for the reply.
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

                // BindByName builds the absolute request URI from this.Uri at call time. A
                // ResetConnection between calls does not change the route segment, only the
                // connection used.
                var task = StartExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), "GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
        }

        /// <summary>
        /// Executes a service call with a cached result - if the old and new results are known to be equal, result is null (but the operation succeeds).
        /// </summary>
        /// <param name="knownETag">The ETag of the known, possibly existing client cache.</param>
        /// <returns>A <see cref="WCFClientBase.CachedResponse{T}"/> object containing the http status code and description of the response. Result is only non-null if the server response is not a 304 Not Modified response.</returns>
        public WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration> CachedGetConfiguration(string knownETag)
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            // The cached variants have no DoInMemoryCalls branch. They always go over HTTP, even
            // on a client built for in-memory calls, because the ETag exchange is an HTTP feature.
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

            // When the server answers 304 Not Modified for knownETag, the response carries a null
            // result, but the call still counts as a success. Callers must keep their cached copy
            // in that case and not treat null as an empty configuration.
            WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration> result = ExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), "GET" ,  knownETag);

            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Starts the execution of a service call with a cached result - if the old and new results are known to be equal, result is null (but the status code is 304). The result can be obtained from the returned task.
        /// </summary>
        /// <param name="knownETag">The ETag of the known, possibly existing client cache.</param>
        /// <returns>An asynchronous result that will contain a <see cref="WCFClientBase.CachedResponse{T}"/> object containing the http status code and description of the response. Result is only non-null if the server response is not a 304 Not Modified response.</returns>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>> StartCachedGetConfiguration(string knownETag)
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetConfiguration()");

            // The returned task is the one from StartExecuteServiceCall, so a 304 gives a
            // completed task whose CachedResponse has a null result, not a faulted task.
            var task = StartExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), "GET" , knownETag);
            task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
            return task;
        }

        /// <summary>
        /// Sets the configuration for the service host.
        /// </summary>
        /// <param name="config">The new configuration.</param>
        public void SetConfiguration(Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration config)
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            // config is the only positional argument of the in-memory SetConfiguration call. If
            // the contract gains parameters, they must be added here in declaration order.
            parameters.Add(config);

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark name mirrors the contract operation, so timing output stays the same
                // whichever path, in-memory or HTTP, served the call.
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.SetConfiguration()");

                ExecuteInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "SetConfiguration", parameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.SetConfiguration()");

                // Over HTTP, config is sent as the POST body to the same "config" route that
                // GetConfiguration reads with GET. The verb alone separates read from write. Any
                // value returned by the call is discarded.
                ExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), config, "POST");
                
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Starts the execution of the service call SetConfiguration. Completion can be awaited through the returned task.
        /// </summary>
        /// <param name="config">The new configuration.</param>
        public System.Threading.Tasks.Task StartSetConfiguration(Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration config)
        {
            System.UriTemplate template = new System.UriTemplate("config");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(config);

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.SetConfiguration()");

                // The in-memory start call is non-generic because SetConfiguration returns
                // nothing, while the HTTP branch below uses the typed overload to serialise the
                // body.
                var task = StartExecuteInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "SetConfiguration", parameters);
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.SetConfiguration()");

                // The typed overload takes config as the request body. The parameters list built
                // above is not used on this path.
                var task = StartExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ServiceHostConfiguration>(template.BindByName(this.Uri, query), config, "POST");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
        }

        /// <summary>
        /// Tries to verify the connection. Throws, if connection fails.
        /// </summary>
        public void VerifyConnection()
        {
            System.UriTemplate template = new System.UriTemplate("verify");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.VerifyConnection()");

                // VerifyConnection returns nothing. Success is shown only by the call returning
                // without an exception, as the summary says, on both paths.
                ExecuteInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "VerifyConnection", parameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.VerifyConnection()");

                // A plain GET on "verify" with no result type. Any failure surfaces as an
                // exception from ExecuteServiceCall.
                ExecuteServiceCall(template.BindByName(this.Uri, query), "GET");
                
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Starts the execution of the service call VerifyConnection. Completion can be awaited through the returned task.
        /// </summary>
        public System.Threading.Tasks.Task StartVerifyConnection()
        {
            System.UriTemplate template = new System.UriTemplate("verify");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.VerifyConnection()");

                // A task is returned at once. Completion, including any failed verification, is
                // observed only through it.
                var task = StartExecuteInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "VerifyConnection", parameters);
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.VerifyConnection()");

                // A failed verification faults this task rather than throwing from
                // StartVerifyConnection itself, unless the call fails before the task is created.
                var task = StartExecuteServiceCall(template.BindByName(this.Uri, query), "GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
        }

        /// <summary>
        /// Restarts the service host.
        /// </summary>
        public void Restart()
        {
            System.UriTemplate template = new System.UriTemplate("restart");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.Restart()");

                ExecuteInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "Restart", parameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.Restart()");

                // Restart uses PUT on "restart" and waits for the reply. The mark therefore spans
                // the whole request until the host answers.
                ExecuteServiceCall(template.BindByName(this.Uri, query), "PUT");
                
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Restarts the service host.
        /// </summary>
        public void RestartOneWay()
        {
            // RestartOneWay hits the same "restart" route with the same verb as Restart. Only the
            // one-way execute call differs, so the two must be kept in step if the route changes.
            System.UriTemplate template = new System.UriTemplate("restart");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.Restart()");

                // The one-way call does not wait for the operation's outcome. The timing mark
                // covers only dispatch, and a failure during the restart itself is not reported to
                // the caller.
                ExecuteOneWayInMemoryServiceCall("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "Restart", parameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.Restart()");

                // Over HTTP, the one-way call also returns without reading a service result. A
                // host that drops the connection while restarting does not turn into a result
                // here.
                ExecuteOneWayServiceCall(template.BindByName(this.Uri, query), "PUT");
                
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Gets the current API version
        /// </summary>
        /// <returns>The API version info.</returns>
        public Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo GetApiVersionInfo()
        {
            // "apiVersion" is case-sensitive as written in the route, and it is bound the same way
            // as "config", relative to the servicehost/ root.
            System.UriTemplate template = new System.UriTemplate("apiVersion");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

                // The same name-matching rule as for GetConfiguration applies. "GetApiVersionInfo"
                // must equal the contract member name for the in-memory dispatch.
                Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo result = ExecuteInMemoryServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "GetApiVersionInfo", parameters);

                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

                Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo result = ExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>(template.BindByName(this.Uri, query), "GET");
                
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Starts the execution of the service call GetApiVersionInfo. The result can be obtained from the returned task.
        /// </summary>
        /// <returns>The API version info.</returns>
        public System.Threading.Tasks.Task<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo> StartGetApiVersionInfo()
        {
            System.UriTemplate template = new System.UriTemplate("apiVersion");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

                var task = StartExecuteInMemoryServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>("Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement", "GetApiVersionInfo", parameters);
                // As with the other Start methods, the continuation closes the mark on success,
                // fault or cancellation, and the original task is returned untouched.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

                var task = StartExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>(template.BindByName(this.Uri, query), "GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
                return task;
            }
        }

        /// <summary>
        /// Executes a service call with a cached result - if the old and new results are known to be equal, result is null (but the operation succeeds).
        /// </summary>
        /// <param name="knownETag">The ETag of the known, possibly existing client cache.</param>
        /// <returns>A <see cref="WCFClientBase.CachedResponse{T}"/> object containing the http status code and description of the response. Result is only non-null if the server response is not a 304 Not Modified response.</returns>
        public WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo> CachedGetApiVersionInfo(string knownETag)
        {
            System.UriTemplate template = new System.UriTemplate("apiVersion");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

            // HTTP only, like the other cached variant. A 304 for knownETag gives a null result
            // that means "unchanged", not "no version".
            WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo> result = ExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>(template.BindByName(this.Uri, query), "GET" ,  knownETag);

            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Starts the execution of a service call with a cached result - if the old and new results are known to be equal, result is null (but the status code is 304). The result can be obtained from the returned task.
        /// </summary>
        /// <param name="knownETag">The ETag of the known, possibly existing client cache.</param>
        /// <returns>An asynchronous result that will contain a <see cref="WCFClientBase.CachedResponse{T}"/> object containing the http status code and description of the response. Result is only non-null if the server response is not a 304 Not Modified response.</returns>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>> StartCachedGetApiVersionInfo(string knownETag)
        {
            System.UriTemplate template = new System.UriTemplate("apiVersion");
            System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();

            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.ServiceHost.Contracts.Hosting.IServiceHostManagement.GetApiVersionInfo()");

            // The tag and logger are captured before the request starts, so the mark is closed
            // even if the continuation runs on another thread.
            var task = StartExecuteServiceCall<Replay.ServiceHost.Contracts.Hosting.ApiVersionInfo>(template.BindByName(this.Uri, query), "GET" , knownETag);
            task.ContinueWith(t => { performanceLogger.EndMark(tag); } );
            return task;
        }
    }
}

#endregion
