/*
 * Exposes each operation of a remote server-management service as typed C# methods: a blocking
 * call, a Task-returning Start variant and, for some reads, an ETag-aware Cached variant. Each
 * method builds a relative UriTemplate, a NameValueCollection of encoded path values and a
 * positional argument list. DoInMemoryCalls then picks the route. Either the argument list goes to
 * the base class's in-memory dispatcher together with the contract interface and method name, or
 * the bound URI, HTTP verb and any body go to its ExecuteServiceCall helpers. Every call is timed
 * between StartMark and EndMark on the current WebPerformanceLogger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom;
using Replay.Core.Contracts.O3E.Phantom.ServerManagement;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Inherits the address, the connection handling and the execute helpers from
    /// WCFClientBase.ClientBase. It declares no fields, so each method builds its template,
    /// collection and argument list fresh, and nothing built for one call is reused by another.
    /// Apart from those locals, every method reads only DoInMemoryCalls and Uri.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Wrapper clients have high couplings.")]
    public class O3EPhantomServerManagementCoreClient : global::WCFClientBase.ClientBase, global::Replay.Core.Client.IO3EPhantomServerManagementCoreClient
    {
        /// <summary>
        /// Internal, so instances are created only from inside this assembly. The service address
        /// comes from relative-URI resolution. A base path ending /core/ resolves to
        /// /core/o3ePhantomServerManagement/. A base of /core, with no trailing slash, resolves to
        /// /o3ePhantomServerManagement/, because the last segment is replaced. The base passed in
        /// therefore needs a trailing slash for the segment to nest under it.
        /// </summary>
        internal O3EPhantomServerManagementCoreClient(global::WCFClientBase.IClientAuthentication clientProxy, global::System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new System.Uri(uri, "o3ePhantomServerManagement/"))
        {
            // Every synchronous and Start method reads this flag to choose between in-memory
            // dispatch and an HTTP request. The Cached methods never read it. It is set only here,
            // and no method in this class changes it afterwards.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Delegates to the base overload with the instance's own Uri, which the constructor
        /// composed. Callers therefore need not know or rebuild the service address to reset the
        /// connection.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Returns the summary collection for the servers the service reports. In-memory mode
        /// dispatches GetO3EServersInfo with no arguments. Otherwise it sends a bodiless GET to
        /// servers under the service address. Both branches time the call under the same label, so
        /// measurements from either route are recorded together.
        /// </summary>
        public global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection GetO3EServersInfo()
        {
            // The template has no variables, so binding it with the empty collection below yields
            // the service address with servers appended, such as
            // .../o3ePhantomServerManagement/servers.
            var uriTemplate = new System.UriTemplate("servers");
            // Left empty because servers has no placeholders; BindByName still needs a collection
            // to bind against.
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            // Holds the contract method's arguments, in order, for the in-memory route. This
            // operation takes none, so the list stays empty.
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            // Evaluated on each call. The two branches share the template and the argument list
            // and differ only in the execute helper they use.
            if (this.DoInMemoryCalls)
            {
                // Read once into a local, so StartMark and EndMark go to the same logger object
                // even if Current would return a different one by the time the call ends.
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh GUID string is created only when the current logger is a
                // WebPerformanceLoggerImplementation. Any other logger gets an empty id, and no
                // GUID is generated for it.
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label is the contract interface name plus the method name with empty
                // parentheses. It names the operation but not its arguments, so every call of this
                // operation shares one label.
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
                // Dispatches by interface name and method name with the positional list instead of
                // a URI. No template binding or HTTP verb takes part on this path.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetO3EServersInfo", serviceCallInfoParameters);
                // Closes the mark opened above with the same id. If the execute call throws, this
                // line is not reached, the exception propagates to the caller and the mark stays
                // open.
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                // Same id rule as the in-memory branch. Each call gets its own GUID from the
                // implementation logger, so overlapping calls do not share a mark.
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
        
                // BindByName resolves the relative template against this.Uri and fills in any
                // named values. The type argument tells the base helper which result type to
                // return for the GET.
                var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task version of GetO3EServersInfo, with the same template, argument list and routing. It
        /// starts the work and returns at once. The caller awaits the returned task for both the
        /// result and any exception.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection> StartGetO3EServersInfo()
        {
            var uriTemplate = new System.UriTemplate("servers");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                // Captured before the task starts, so the continuation below closes the mark on
                // this same logger instance.
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetO3EServersInfo", serviceCallInfoParameters);
                // With no continuation options, this runs however the task ends, including when it
                // faults or is cancelled, so the mark is closed even on failure. The
                // continuation's own task is discarded.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                // Returning the original task keeps the caller's result and exception unchanged.
                // Awaiting it does not wait for EndMark, which may run just before or just after
                // the caller resumes.
                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
        
                // Same bound URI and GET as the synchronous remote path, started through the base
                // class's Task-returning helper.
                var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #region Cached methods.

        /// <summary>
        /// Always sends the HTTP GET, even when DoInMemoryCalls is set. It passes knownETag to the
        /// base helper, and the reply comes back wrapped in a CachedResponse rather than as a bare
        /// collection.
        /// </summary>
        public global::WCFClientBase.CachedResponse<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection> CachedGetO3EServersInfo(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("servers");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            // This method has no in-memory branch, so the logger and id are set up once at method
            // level.
            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Uses the label of GetO3EServersInfo, so cached and uncached calls of this operation
            // are timed under one name.
            performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
    
            // This overload differs from the plain remote call only by the trailing knownETag
            // argument.
            var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            performanceLogger.EndMark(id);
            return returnValue;
        }

        /// <summary>
        /// Task form of CachedGetO3EServersInfo. It sends the same GET with knownETag, always over
        /// HTTP. The returned task carries the CachedResponse, and EndMark runs in a continuation
        /// when the task completes.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>> StartCachedGetO3EServersInfo(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("servers");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServersInfo()");
    
            var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfoCollection>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            // Runs on any completion, faulted and cancelled included, as in the other Start
            // methods. The caller gets the original task, not this continuation.
            task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

            return task;
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Looks up one server's summary by serverId. The remote route sends a POST with no body to
        /// getServer/{serverId}. The in-memory route passes the raw serverId string to
        /// GetO3EServerInfo.
        /// </summary>
        public global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo GetO3EServerInfo(string serverId)
        {
            // {serverId} is a path variable. BindByName fills it from the collection entry with
            // the same name, so the template and the key below must be renamed together.
            var uriTemplate = new System.UriTemplate("getServer/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            // Only the URI gets the form returned by ParameterEncoder.Encode. The in-memory list
            // below keeps the original string, so the two routes see different text for any value
            // that Encode alters.
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // This single entry is the one argument GetO3EServerInfo receives on the in-memory
            // route.
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServerInfo()");
                // The result type argument must match the contract method's return type,
                // O3EServerSummaryInfo, so that both routes hand back the same type.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetO3EServerInfo", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServerInfo()");
        
                // A POST that carries only the bound URI and no body. For serverId "s1" the
                // request goes to .../getServer/s1.
                var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of GetO3EServerInfo, with the same template, encoding, POST verb and argument
        /// list. The mark is closed in a continuation on completion.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo> StartGetO3EServerInfo(string serverId)
        {
            var uriTemplate = new System.UriTemplate("getServer/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServerInfo()");
                // Starts the in-memory dispatch of GetO3EServerInfo with the one-element list. The
                // task's result type matches the synchronous call's return type.
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetO3EServerInfo", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetO3EServerInfo()");
        
                var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                // Ends the timing for this lookup whether the task succeeds, faults or is
                // cancelled.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Looks up a server summary by host rather than by id. It has the same shape as
        /// GetO3EServerInfo: the encoded host fills {host} in findServer/{host} for a bodiless
        /// POST, and the raw host is the only in-memory argument.
        /// </summary>
        public global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo FindO3EServerInfoByHostName(string host)
        {
            // For host "alpha" the bound address is
            // .../o3ePhantomServerManagement/findServer/alpha.
            var uriTemplate = new System.UriTemplate("findServer/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            // The collection key must equal the template variable name, host. A mismatch leaves
            // the placeholder without a value.
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.FindO3EServerInfoByHostName()");
                // The method-name string must match the contract method exactly, because dispatch
                // here goes by name rather than by URI.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "FindO3EServerInfoByHostName", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.FindO3EServerInfoByHostName()");
        
                // POST with no body. The host reaches the service only through the path segment.
                var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of FindO3EServerInfoByHostName. It uses the same URI, verb and argument, with
        /// EndMark in a continuation.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo> StartFindO3EServerInfoByHostName(string host)
        {
            var uriTemplate = new System.UriTemplate("findServer/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.FindO3EServerInfoByHostName()");
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "FindO3EServerInfoByHostName", serviceCallInfoParameters);
                // Closes the lookup's mark on any completion of the started task.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.FindO3EServerInfoByHostName()");
        
                var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.ServerManagement.O3EServerSummaryInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Asks the service to restart services for serverId and returns the Guid the service sends
        /// back. Both routes ask for System.Guid, so the caller reads the value the same way
        /// whichever route is taken.
        /// </summary>
        public global::System.Guid RestartServices(string serverId)
        {
            // Bound as restartServices/{serverId}. For serverId "s1" the request goes to
            // .../restartServices/s1 as a bodiless POST.
            var uriTemplate = new System.UriTemplate("restartServices/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.RestartServices()");
                // Guid is a value type. The result type argument names it explicitly, as the other
                // methods name their reference result types.
                var returnValue = this.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "RestartServices", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.RestartServices()");
        
                // Each call sends its own POST, and nothing in this class drops repeated calls, so
                // two calls produce two requests.
                var returnValue = this.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task&lt;Guid&gt; form of RestartServices. Each call starts a separate request, and the
        /// Guid arrives through the returned task.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Guid> StartRestartServices(string serverId)
        {
            var uriTemplate = new System.UriTemplate("restartServices/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.RestartServices()");
                // Starts the named in-memory dispatch with serverId as the single argument.
                var task = this.StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "RestartServices", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.RestartServices()");
        
                var task = this.StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Sends a full O3EServerConfiguration and returns the service's bool verdict. Nothing goes
        /// into the URI: the template is fixed, and the configuration travels either as the POST
        /// body or as the only in-memory argument.
        /// </summary>
        public bool IsCredentialsValid(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("isCredentialsValid");
            // Empty because isCredentialsValid has no placeholders. All input travels in the body.
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // The list holds a reference to the caller's configuration object rather than any
            // encoded form of it.
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsCredentialsValid()");
                var returnValue = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "IsCredentialsValid", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsCredentialsValid()");
        
                // This overload takes the result type first and the body type second. The body is
                // serverConfiguration, and the verb is POST.
                var returnValue = this.ExecuteServiceCall<System.Boolean, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task&lt;bool&gt; form of IsCredentialsValid. On the remote route the configuration is
        /// sent as the body, and the bool arrives through the task.
        /// </summary>
        public global::System.Threading.Tasks.Task<bool> StartIsCredentialsValid(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("isCredentialsValid");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsCredentialsValid()");
                // In-memory start with the configuration as the only argument; the task result is
                // the bool.
                var task = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "IsCredentialsValid", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsCredentialsValid()");
        
                // Same type order as the synchronous call: the result is Boolean and the body is
                // O3EServerConfiguration.
                var task = this.StartExecuteServiceCall<System.Boolean, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Asks whether admin credentials are present for serverId. The remote route sends a
        /// bodiless GET to isAdminCredentialsPresent/{serverId}. The Cached variants below use the
        /// same template and verb.
        /// </summary>
        public bool IsAdminCredentialsPresent(string serverId)
        {
            // For serverId "s1" this binds to .../isAdminCredentialsPresent/s1.
            var uriTemplate = new System.UriTemplate("isAdminCredentialsPresent/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
                // The in-memory route returns the contract method's bool directly, without any
                // HTTP request.
                var returnValue = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "IsAdminCredentialsPresent", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
        
                // Bodiless GET. System.Boolean and bool are the same type, so the result matches
                // the method's return type.
                var returnValue = this.ExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task&lt;bool&gt; form of IsAdminCredentialsPresent, with the same URI, verb and
        /// argument.
        /// </summary>
        public global::System.Threading.Tasks.Task<bool> StartIsAdminCredentialsPresent(string serverId)
        {
            var uriTemplate = new System.UriTemplate("isAdminCredentialsPresent/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
                var task = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "IsAdminCredentialsPresent", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
        
                // Starts the same GET through the Task-returning helper. EndMark runs when the
                // task completes.
                var task = this.StartExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #region Cached methods.

        /// <summary>
        /// ETag form of IsAdminCredentialsPresent. It always sends the HTTP GET, never reads
        /// DoInMemoryCalls and returns CachedResponse&lt;bool&gt;. Different server ids produce
        /// different URIs, so an ETag obtained for one id belongs with that id's URI.
        /// </summary>
        public global::WCFClientBase.CachedResponse<bool> CachedIsAdminCredentialsPresent(string serverId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("isAdminCredentialsPresent/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Uses the same label as the uncached call, so both are timed under one name.
            performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
    
            // knownETag is passed straight to the base helper. This class neither checks nor
            // stores it.
            var returnValue = this.ExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            performanceLogger.EndMark(id);
            return returnValue;
        }

        /// <summary>
        /// Task form of CachedIsAdminCredentialsPresent. It uses the same URI, GET and knownETag,
        /// and closes the mark in a continuation.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<bool>> StartCachedIsAdminCredentialsPresent(string serverId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("isAdminCredentialsPresent/{serverId}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("serverId", global::WCFClientBase.ParameterEncoder.Encode(serverId));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverId);

            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.IsAdminCredentialsPresent()");
    
            // Starts the conditional GET. The task's result is the CachedResponse<bool> built by
            // the base helper.
            var task = this.StartExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

            return task;
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Sends a server configuration to configureServer as a POST body and returns nothing. The
        /// caller learns of success only because the call returns without an exception.
        /// </summary>
        public void CreateOrUpdateServer(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("configureServer");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // The configuration is the only in-memory argument. On the remote route the same
            // object becomes the body.
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CreateOrUpdateServer()");
                // The non-generic in-memory helper is used because the operation returns nothing.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "CreateOrUpdateServer", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CreateOrUpdateServer()");
        
                // Here the single type argument is the body's type, O3EServerConfiguration, and no
                // result is read.
                this.ExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                performanceLogger.EndMark(id);
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of CreateOrUpdateServer. The returned non-generic Task only signals completion
        /// or failure.
        /// </summary>
        public global::System.Threading.Tasks.Task StartCreateOrUpdateServer(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("configureServer");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CreateOrUpdateServer()");
                // The non-generic start helper is used because there is no result to carry.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "CreateOrUpdateServer", serviceCallInfoParameters);
                // The mark closes even when the in-memory task faults, so failed updates are still
                // timed.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CreateOrUpdateServer()");
        
                // The single type argument is again the body type, and the returned Task carries
                // no value.
                var task = this.StartExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Same shape as CreateOrUpdateServer: a configuration body sent by POST, with no result.
        /// Only the template changeCredentials and the contract method name set the two operations
        /// apart, so those two strings decide which one runs.
        /// </summary>
        public void ChangeServerLoginCredentials(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("changeCredentials");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // The whole configuration object is the only argument. No field of it is placed in the
            // URI.
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerLoginCredentials()");
                // Dispatched by the name ChangeServerLoginCredentials, which differs from the
                // remote path changeCredentials.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ChangeServerLoginCredentials", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerLoginCredentials()");
        
                // POST whose body is the whole configuration. The template has no variables, so
                // the empty collection binds it unchanged.
                this.ExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                performanceLogger.EndMark(id);
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of ChangeServerLoginCredentials. It completes when the POST or the in-memory
        /// call finishes.
        /// </summary>
        public global::System.Threading.Tasks.Task StartChangeServerLoginCredentials(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("changeCredentials");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerLoginCredentials()");
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ChangeServerLoginCredentials", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerLoginCredentials()");
        
                // Starts the body-carrying POST. The returned Task carries no result.
                var task = this.StartExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Posts an O3ECredentials object, not a full server configuration, to
        /// changeO3ECredentials. The URI carries no server id, so the credentials object is the
        /// only input on both routes.
        /// </summary>
        public void ChangeServerO3ECredentials(global::Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials)
        {
            var uriTemplate = new System.UriTemplate("changeO3ECredentials");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // The credentials object is the single in-memory argument, passed by reference.
            serviceCallInfoParameters.Add(credentials);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerO3ECredentials()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ChangeServerO3ECredentials", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerO3ECredentials()");
        
                // The body type argument is O3ECredentials, matching the parameter. No result is
                // read.
                this.ExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(uriTemplate.BindByName(this.Uri, nameValueCollection), credentials, "POST");
                performanceLogger.EndMark(id);
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of ChangeServerO3ECredentials. The returned Task signals only completion or
        /// failure.
        /// </summary>
        public global::System.Threading.Tasks.Task StartChangeServerO3ECredentials(global::Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials)
        {
            var uriTemplate = new System.UriTemplate("changeO3ECredentials");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(credentials);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerO3ECredentials()");
                // Starts the in-memory call by name, with no result type, since the contract
                // method returns nothing.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ChangeServerO3ECredentials", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ChangeServerO3ECredentials()");
        
                var task = this.StartExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(uriTemplate.BindByName(this.Uri, nameValueCollection), credentials, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Fetches the plugin version with a parameterless GET to pluginVersion. On the in-memory
        /// route the argument list is empty.
        /// </summary>
        public global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo GetPluginVersion()
        {
            var uriTemplate = new System.UriTemplate("pluginVersion");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
                // Dispatched by name with an empty list. The result type is O3EPluginVersionInfo,
                // the same as on the remote route.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetPluginVersion", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
        
                // Bodiless GET whose result type is O3EPluginVersionInfo. The bound address is
                // .../o3ePhantomServerManagement/pluginVersion.
                var returnValue = this.ExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of GetPluginVersion, with the same empty argument list and GET.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo> StartGetPluginVersion()
        {
            var uriTemplate = new System.UriTemplate("pluginVersion");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetPluginVersion", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
        
                // Starts the GET. EndMark runs when the task finishes, whatever its outcome.
                var task = this.StartExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #region Cached methods.

        /// <summary>
        /// ETag form of GetPluginVersion. The URI has no variables, so every call targets the same
        /// address and one known ETag applies across calls. It always uses HTTP.
        /// </summary>
        public global::WCFClientBase.CachedResponse<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo> CachedGetPluginVersion(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("pluginVersion");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
    
            // The GET with knownETag returns a CachedResponse<O3EPluginVersionInfo> instead of a
            // bare version object.
            var returnValue = this.ExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            performanceLogger.EndMark(id);
            return returnValue;
        }

        /// <summary>
        /// Task form of CachedGetPluginVersion. It always uses HTTP, and the CachedResponse arrives
        /// through the task.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>> StartCachedGetPluginVersion(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("pluginVersion");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();

            global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetPluginVersion()");
    
            var task = this.StartExecuteServiceCall<global::Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
            task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

            return task;
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Lists storage group names for the server described by serverConfiguration. The
        /// configuration is the POST body, and the result is an O3ENameCollection. On the in-memory
        /// route the configuration is the single argument.
        /// </summary>
        public global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection GetStorageGroupNames(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("getStorageGroupNames");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetStorageGroupNames()");
                // The in-memory result type O3ENameCollection matches the remote result type, so
                // callers see the same type on both routes.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetStorageGroupNames", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetStorageGroupNames()");
        
                // Result type O3ENameCollection comes first and the body type
                // O3EServerConfiguration second, as in IsCredentialsValid.
                var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of GetStorageGroupNames, with the same body and routing.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection> StartGetStorageGroupNames(global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("getStorageGroupNames");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetStorageGroupNames()");
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetStorageGroupNames", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetStorageGroupNames()");
        
                // Starts the body-carrying POST. The task's result is the name collection.
                var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Lists device names within one storage group. It mixes both input styles:
        /// storageGroupName goes into the path and serverConfiguration goes into the POST body, so
        /// a remote request carries its two inputs in two places.
        /// </summary>
        public global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection GetDeviceNames(string storageGroupName, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            // For storageGroupName "SG1" this binds to .../getDeviceNames/SG1. The encoded form is
            // used only in the path.
            var uriTemplate = new System.UriTemplate("getDeviceNames/{storageGroupName}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("storageGroupName", global::WCFClientBase.ParameterEncoder.Encode(storageGroupName));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            // storageGroupName is added before serverConfiguration, matching this method's
            // parameter order. Swapping these two lines would reorder the arguments the in-memory
            // dispatcher receives.
            serviceCallInfoParameters.Add(storageGroupName);
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetDeviceNames()");
                // Both inputs reach the in-memory call through the two-element list, with no
                // encoding applied.
                var returnValue = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetDeviceNames", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetDeviceNames()");
        
                // Only serverConfiguration is sent as the body, because storageGroupName is
                // already in the bound URI.
                var returnValue = this.ExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of GetDeviceNames, with the same inputs in the same two places and the same
        /// argument order.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection> StartGetDeviceNames(string storageGroupName, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration)
        {
            var uriTemplate = new System.UriTemplate("getDeviceNames/{storageGroupName}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("storageGroupName", global::WCFClientBase.ParameterEncoder.Encode(storageGroupName));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(storageGroupName);
            // Second positional argument, following storageGroupName, as in the synchronous
            // method.
            serviceCallInfoParameters.Add(serverConfiguration);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetDeviceNames()");
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "GetDeviceNames", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.GetDeviceNames()");
        
                // Starts the POST with the group name in the path and the configuration in the
                // body. The task carries the name collection.
                var task = this.StartExecuteServiceCall<global::Replay.Core.Contracts.O3E.Phantom.O3ENameCollection, global::Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration>(uriTemplate.BindByName(this.Uri, nameValueCollection), serverConfiguration, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Posts to validateRestrictions/{host} and returns nothing. The only signal the caller
        /// receives is whether the call throws.
        /// </summary>
        public void ValidateRestrictions(string host)
        {
            // For host "alpha" this binds to .../validateRestrictions/alpha.
            var uriTemplate = new System.UriTemplate("validateRestrictions/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ValidateRestrictions()");
                // Non-generic in-memory helper with the raw host as the only argument, since the
                // contract method has no result.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ValidateRestrictions", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ValidateRestrictions()");
        
                // The non-generic ExecuteServiceCall is used because there is neither a body nor a
                // result type.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                performanceLogger.EndMark(id);
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task form of ValidateRestrictions. The returned non-generic Task reports only completion
        /// or failure.
        /// </summary>
        public global::System.Threading.Tasks.Task StartValidateRestrictions(string host)
        {
            var uriTemplate = new System.UriTemplate("validateRestrictions/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ValidateRestrictions()");
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "ValidateRestrictions", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.ValidateRestrictions()");
        
                // Non-generic start helper that takes only the URI and the verb.
                var task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
        #region Public methods.
        #region Synchronous methods.

        /// <summary>
        /// Returns whether the service reports saved credentials for host. The remote path is
        /// repostate/{host} sent as a bodiless POST, so here the path and the contract method name
        /// differ and each must be kept in its own place when editing.
        /// </summary>
        public bool CheckIfServerHasSavedCredentials(string host)
        {
            // For host "alpha" this gives .../repostate/alpha. The in-memory route uses the name
            // CheckIfServerHasSavedCredentials instead.
            var uriTemplate = new System.UriTemplate("repostate/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CheckIfServerHasSavedCredentials()");
                // The in-memory route returns the bool directly from the named contract method,
                // with the raw host as its argument.
                var returnValue = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "CheckIfServerHasSavedCredentials", serviceCallInfoParameters);
                performanceLogger.EndMark(id);
                return returnValue;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var id = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CheckIfServerHasSavedCredentials()");
        
                // Bodiless POST whose bool result comes back as System.Boolean.
                var returnValue = this.ExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                performanceLogger.EndMark(id);
                return returnValue;
            }
        }

        #endregion
        #region Asynchronous  methods.

        /// <summary>
        /// Task&lt;bool&gt; form of CheckIfServerHasSavedCredentials, with the same URI, verb and
        /// argument.
        /// </summary>
        public global::System.Threading.Tasks.Task<bool> StartCheckIfServerHasSavedCredentials(string host)
        {
            var uriTemplate = new System.UriTemplate("repostate/{host}");
            var nameValueCollection = new global::System.Collections.Specialized.NameValueCollection();
            nameValueCollection.Add("host", global::WCFClientBase.ParameterEncoder.Encode(host));
            var serviceCallInfoParameters = new global::System.Collections.Generic.List<object>();
            serviceCallInfoParameters.Add(host);

            if (this.DoInMemoryCalls)
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CheckIfServerHasSavedCredentials()");
                var task = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement", "CheckIfServerHasSavedCredentials", serviceCallInfoParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                global::Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.ServerManagement.IO3EPhantomServerManagement.CheckIfServerHasSavedCredentials()");
        
                // Starts the POST. The bool arrives through the returned task, and EndMark runs on
                // completion.
                var task = this.StartExecuteServiceCall<System.Boolean>(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }

        #endregion
        #endregion
    }
}
