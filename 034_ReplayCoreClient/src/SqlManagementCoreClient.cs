/*
 * A client for a SQL management service: each public operation is sent either in process or as an
 * HTTP request to a URI under the "sql/" segment. The constructor's DoInMemoryCalls flag picks the
 * route for every non-cached call. In process, the operation is dispatched by contract name and
 * method name with the arguments gathered in a body list. Over HTTP, a UriTemplate is bound to
 * this.Uri and the base class sends a typed request. Each call opens a performance mark before it
 * starts and closes it with the same tag after it finishes, either inline or in a task
 * continuation.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Net;
    using System.Threading.Tasks;

    using Replay.Common.Contracts.Metadata.Sql;
    using Replay.Core.Contracts.Sql;
    using Replay.Profiling;

    using WCFClientBase;

    /// <summary>
    /// Each contract operation comes in up to four forms: a blocking call, a Start variant that
    /// returns a Task, and, for reads, Cached and StartCached variants that send a known ETag and
    /// return a CachedResponse. All of them depend on the base class for transport, in-process
    /// dispatch and Uri.
    /// </summary>
    public class SqlManagementCoreClient : WCFClientBase.ClientBase, ISqlManagementCoreClient
    {
        #region Constructors and Destructors

        internal SqlManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, @"sql/"))
        {
            // Read by every non-cached method to choose between in-process dispatch and HTTP. The
            // Cached variants ignore it and always use HTTP.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Kept for the base class to use. No method in this class reads it.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Hands the combined "sql/" URI to the base overload, so the connection that gets reset is
        /// the one these calls use.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Sends the credentials to the "connection" resource with PUT. In process, the credentials
        /// are the only argument dispatched to TestSqlConnection.
        /// </summary>
        public void TestSqlConnection(SqlCredentials credentials)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("connection");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            // The body list is used only by the in-process route. The HTTP route passes
            // credentials directly as the request body.
            body.Add(credentials);
            
            // In-process branch: the operation is dispatched by its contract and method name
            // strings, and the URI template and query string built above are not used.
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID string is created only when the current logger is a
                // WebPerformanceLoggerImplementation, so only that logger gets a distinct tag per
                // call. For any other logger, every call uses the same empty tag.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                // The mark name is the contract's full method name. StartMark and EndMark must get
                // the same tag so the logger can pair them.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                {
                    // Perform In-Memory execution
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                    "TestSqlConnection", 
                                                    body);
                }
                performanceLogger.EndMark(tag);

                // The early return keeps the HTTP block below from also running, which would send
                // the operation a second time.
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                {
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                            credentials,
                                            WebRequestMethods.Http.Put);
                }
                // Closes the mark only after the synchronous request has returned, so the measured
                // span covers the full round trip.
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Same routing as TestSqlConnection, but it returns as soon as the call is started, and
        /// the mark is closed when the task completes.
        /// </summary>
        public Task StartTestSqlConnection(SqlCredentials credentials)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("connection");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            body.Add(credentials);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                {
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                      "TestSqlConnection",
                                                                      body);
                    // ContinueWith with no options runs after the task completes in any way
                    // (success, fault or cancellation), so the mark is closed even when the call
                    // fails.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    // The original task is returned, not the continuation, so callers see the
                    // call's own outcome and do not wait for EndMark to run.
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                {
                    // The HTTP variant uses the same PUT to "connection" with the credentials as
                    // the body.
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                                              credentials,
                                                              WebRequestMethods.Http.Put);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        /// <summary>
        /// Writes the settings with PUT to "attachabilitySettings". GetAttachabilitySettings reads
        /// back from that same path with GET.
        /// </summary>
        public void SetAttachabilitySettings(AttachabilitySettings settings)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            // Single dispatch argument for the in-process SetAttachabilitySettings call. It
            // matches the one-parameter signature.
            body.Add(settings);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.SetAttachabilitySettings()");
                {
                    // Perform In-Memory execution
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                    "SetAttachabilitySettings", 
                                                    body);
                }
                performanceLogger.EndMark(tag);

                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.SetAttachabilitySettings()");
                {
                    // The settings object goes as the PUT body. Nothing is returned, so only a
                    // failure from the base call would tell the caller anything.
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                            settings,
                                            WebRequestMethods.Http.Put);
                }
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Starts the same PUT or in-process dispatch as SetAttachabilitySettings without blocking.
        /// The returned task finishes when the write does.
        /// </summary>
        public Task StartSetAttachabilitySettings(AttachabilitySettings settings)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            body.Add(settings);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.SetAttachabilitySettings()");
                {
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                      "SetAttachabilitySettings",
                                                                      body);
                    // The mark is closed by a continuation on the returned task, so the measured
                    // time covers the full asynchronous call and not just the start.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.SetAttachabilitySettings()");
                {
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                                              settings,
                                                              WebRequestMethods.Http.Put);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        /// <summary>
        /// Reads the settings. In process, they come from the typed dispatch. Over HTTP, they come
        /// from a GET on "attachabilitySettings" deserialized to AttachabilitySettings.
        /// </summary>
        public AttachabilitySettings GetAttachabilitySettings()
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            // The body list is empty here, so the in-process GetAttachabilitySettings is called
            // with no arguments.
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
                // Declared outside the inner block so that it can be returned after the mark is
                // closed.
                AttachabilitySettings toReturn;
                {
                    // Perform In-Memory execution
                    toReturn = this.ExecuteInMemoryServiceCall<AttachabilitySettings>("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                                                      "GetAttachabilitySettings", 
                                                                                      body);
                }
                performanceLogger.EndMark(tag);

                return toReturn;
            }


            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
                // The GET overload takes no body argument. The generic argument sets the type the
                // response is read as.
                AttachabilitySettings toReturn = this.ExecuteServiceCall<AttachabilitySettings>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                WebRequestMethods.Http.Get);
                performanceLogger.EndMark(tag);
                return toReturn;
            }
        }

        /// <summary>
        /// Asynchronous form of GetAttachabilitySettings. Both routes produce a
        /// Task&lt;AttachabilitySettings&gt; whose result is the settings.
        /// </summary>
        public Task<AttachabilitySettings> StartGetAttachabilitySettings()
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
                {
                    // The typed in-process start returns a task whose result is the dispatched
                    // method's return value.
                    Task<AttachabilitySettings> task = this.StartExecuteInMemoryServiceCall<AttachabilitySettings>("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                                                                    "GetAttachabilitySettings",
                                                                                                                    body);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
                {
                    // Same GET as the blocking variant, returned as a task without waiting for the
                    // response.
                    Task<AttachabilitySettings> task = this.StartExecuteServiceCall<AttachabilitySettings>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                           WebRequestMethods.Http.Get);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        /// <summary>
        /// Always uses HTTP, whatever DoInMemoryCalls says, because the ETag exchange depends on
        /// the HTTP response. The mark name is the same one the plain Get uses, so the logger
        /// records cached and uncached reads under one name.
        /// </summary>
        public CachedResponse<AttachabilitySettings> CachedGetAttachabilitySettings(string knownETag)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
            {
                // This overload takes knownETag as a third argument and yields a CachedResponse
                // wrapper instead of the bare settings. The same ExecuteServiceCall name picks a
                // different return type by overload.
                CachedResponse<AttachabilitySettings> toReturn = this.ExecuteServiceCall<AttachabilitySettings>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                                WebRequestMethods.Http.Get,
                                                                                                                knownETag);
                performanceLogger.EndMark(tag);
                return toReturn;
            }

        }

        /// <summary>
        /// Asynchronous form of CachedGetAttachabilitySettings. Like it, it always uses HTTP and
        /// passes knownETag.
        /// </summary>
        public Task<CachedResponse<AttachabilitySettings>> StartCachedGetAttachabilitySettings(string knownETag)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("attachabilitySettings");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetAttachabilitySettings()");
            {
                // The task's result is the CachedResponse wrapper built by the base's ETag-aware
                // overload.
                Task<CachedResponse<AttachabilitySettings>> task = this.StartExecuteServiceCall<AttachabilitySettings>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                                       WebRequestMethods.Http.Get,
                                                                                                                       knownETag);
                // Same continuation pattern as the other Start methods: the original task is
                // returned, and the mark closes independently.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }

        }

        /// <summary>
        /// Reads the instances from the "coreSqlInstances" resource. In process, it calls
        /// GetCoreSqlInstances with an empty argument list.
        /// </summary>
        public CoreSqlInstances GetCoreSqlInstances()
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("coreSqlInstances");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
                CoreSqlInstances toReturn;
                {
                    // Perform In-Memory execution
                    toReturn = this.ExecuteInMemoryServiceCall<CoreSqlInstances>("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                                                 "GetCoreSqlInstances", 
                                                                                 body);
                }
                performanceLogger.EndMark(tag);

                return toReturn;
            }


            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
                // Typed GET. The response is read as CoreSqlInstances and returned after the mark
                // is closed.
                CoreSqlInstances toReturn = this.ExecuteServiceCall<CoreSqlInstances>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                      WebRequestMethods.Http.Get);
                performanceLogger.EndMark(tag);
                return toReturn;
            }
        }

        /// <summary>
        /// Asynchronous form of GetCoreSqlInstances. It keeps the same in-process or HTTP choice.
        /// </summary>
        public Task<CoreSqlInstances> StartGetCoreSqlInstances()
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("coreSqlInstances");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
                {
                    // The in-process task carries the dispatched method's CoreSqlInstances result.
                    Task<CoreSqlInstances> task = this.StartExecuteInMemoryServiceCall<CoreSqlInstances>("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                                                         "GetCoreSqlInstances",
                                                                                                         body);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
                {
                    Task<CoreSqlInstances> task = this.StartExecuteServiceCall<CoreSqlInstances>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                               WebRequestMethods.Http.Get);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        /// <summary>
        /// ETag-aware read of "coreSqlInstances". Like the other Cached methods, it bypasses
        /// in-process dispatch and always sends a GET.
        /// </summary>
        public CachedResponse<CoreSqlInstances> CachedGetCoreSqlInstances(string knownETag)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("coreSqlInstances");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
            {
                // knownETag is passed to the base along with the GET, and the result comes back
                // wrapped in CachedResponse<CoreSqlInstances>.
                CachedResponse<CoreSqlInstances> toReturn = this.ExecuteServiceCall<CoreSqlInstances>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                      WebRequestMethods.Http.Get,
                                                                                                      knownETag);
                performanceLogger.EndMark(tag);
                return toReturn;
            }

        }

        /// <summary>
        /// Asynchronous form of CachedGetCoreSqlInstances. It always uses HTTP.
        /// </summary>
        public Task<CachedResponse<CoreSqlInstances>> StartCachedGetCoreSqlInstances(string knownETag)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("coreSqlInstances");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.GetCoreSqlInstances()");
            {
                // Starts the ETag-aware GET. The mark is closed by the continuation below once it
                // completes.
                Task<CachedResponse<CoreSqlInstances>> task = this.StartExecuteServiceCall<CoreSqlInstances>(uriTemplate.BindByName(this.Uri, queryString),
                                                                                                           WebRequestMethods.Http.Get,
                                                                                                           knownETag);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }

        }

        /// <summary>
        /// Sends the recovery point id and returns a Guid. Over HTTP this is a POST to
        /// "recoveryPoints/forceAttachability" with the id string as the body.
        /// </summary>
        public Guid ForceAttachability(string recoveryPointId)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("recoveryPoints/forceAttachability");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            // The recovery point id is the only in-process argument. Over HTTP, the same value
            // travels as the POST body, not in the path.
            body.Add(recoveryPointId);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.ForceAttachability()");
                // Declared before the block so the dispatched Guid is still in scope after
                // EndMark.
                Guid toReturn;
                {
                    // Perform In-Memory execution
                    toReturn = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                                     "ForceAttachability", 
                                                                     body);
                }
                performanceLogger.EndMark(tag);

                return toReturn;
            }


            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.ForceAttachability()");
                // The two type arguments give the response type (Guid) and the request body type
                // (string) for the POST.
                Guid toReturn = this.ExecuteServiceCall<Guid, string>(uriTemplate.BindByName(this.Uri, queryString),
                                                              recoveryPointId,
                                                              WebRequestMethods.Http.Post);
                performanceLogger.EndMark(tag);
                return toReturn;
            }
        }

        /// <summary>
        /// Asynchronous form of ForceAttachability. Its task result is the Guid returned by the
        /// in-process call or the POST.
        /// </summary>
        public Task<Guid> StartForceAttachability(string recoveryPointId)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("recoveryPoints/forceAttachability");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            
            //AddBodyElementFrom
            List<object> body = new List<object>();
            body.Add(recoveryPointId);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.ForceAttachability()");
                {
                    Task<Guid> task = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                                  "ForceAttachability",
                                                                                  body);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.ForceAttachability()");
                {
                    // Same POST as the blocking variant, started without waiting. The body type is
                    // again given as string.
                    Task<Guid> task = this.StartExecuteServiceCall<Guid, string>(uriTemplate.BindByName(this.Uri, queryString),
                                                                          recoveryPointId,
                                                                          WebRequestMethods.Http.Post);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        /// <summary>
        /// POSTs the credentials to "verifySqlServerCredentials/{agentId}". The agent id is placed
        /// in the path, and the credentials are sent as the body.
        /// </summary>
        public void VerifySqlServerCredentials(string agentId, InstanceCredentials credentials)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("verifySqlServerCredentials/{agentId}");
            
            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            // BindByName fills the {agentId} template variable from this collection by name. With
            // agentId "a1", the path becomes ".../sql/verifySqlServerCredentials/a1" (after
            // whatever ParameterEncoder.Encode produces).
            queryString.Add("agentId", ParameterEncoder.Encode(agentId));

            //AddBodyElementFrom
            List<object> body = new List<object>();
            // Order matters for in-process dispatch: agentId and then credentials, matching the
            // method's parameter order. The HTTP route does not use this list.
            body.Add(agentId);
            body.Add(credentials);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.VerifySqlServerCredentials()");
                {
                    // Perform In-Memory execution
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement", 
                                                    "VerifySqlServerCredentials", 
                                                    body);
                }
                performanceLogger.EndMark(tag);

                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag,
                                            "WCF",
                                            "Replay.Core.Contracts.Sql.ISqlManagement.VerifySqlServerCredentials()");
                {
                    // Only the credentials go in the POST body. The agent id reaches the server
                    // through the bound path built above.
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                            credentials,
                                            WebRequestMethods.Http.Post);
                }
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous form of VerifySqlServerCredentials. It builds the same path, query
        /// collection and ordered argument list.
        /// </summary>
        public Task StartVerifySqlServerCredentials(string agentId, InstanceCredentials credentials)
        {
            //BuildPathFrom
            UriTemplate uriTemplate = new UriTemplate("verifySqlServerCredentials/{agentId}");

            //AddQueryFrom
            NameValueCollection queryString = new NameValueCollection();
            // Supplies the {agentId} path variable, just as in the blocking variant.
            queryString.Add("agentId", ParameterEncoder.Encode(agentId));

            //AddBodyElementFrom
            List<object> body = new List<object>();
            // The agentId-then-credentials order must match the in-process method's signature,
            // just as in the blocking variant.
            body.Add(agentId);
            body.Add(credentials);
            
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.VerifySqlServerCredentials()");
                {
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Sql.ISqlManagement",
                                                                      "VerifySqlServerCredentials",
                                                                      body);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Sql.ISqlManagement.VerifySqlServerCredentials()");
                {
                    // The HTTP variant posts only the credentials. The returned task completes
                    // when the POST does, and the continuation below closes the mark.
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryString),
                                                              credentials,
                                                              WebRequestMethods.Http.Post);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
            }
        }

        #endregion
    }
}
