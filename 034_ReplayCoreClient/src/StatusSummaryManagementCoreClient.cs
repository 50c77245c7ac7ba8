/*
 * Gives callers typed access to the status summary operations of the core service. Most operations
 * come in three forms: a blocking call, a Task-returning Start call and, for the GET reads, a pair
 * of ETag-aware cached calls. Every method binds a relative UriTemplate under the status/ address
 * fixed in the constructor. The non-cached methods first check DoInMemoryCalls: when it is set
 * they pass the contract interface name, the method name and an argument list to the in-process
 * executor, and otherwise they send a GET or POST through ClientBase. Each call sits between a
 * StartMark and an EndMark on WebPerformanceLogger.Current that share one tag; the asynchronous
 * forms attach the EndMark as a task continuation.
 */
namespace Replay.Core.Client
{
    using System;
    using Replay.Profiling;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Replay.Core.Contracts.StatusSummary;
    using WCFClientBase;
    
    /// <summary>
    /// Implements IStatusSummaryManagementCoreClient on top of ClientBase and declares no fields.
    /// The only state it sets is the two flags passed to the constructor, so its methods can be
    /// called in any order once an instance exists. Each contract operation is written out several
    /// times, one per call form, so a change to a route, verb or label has to be made in every copy
    /// to keep the blocking, Start and cached forms in agreement.
    /// </summary>
    public  class StatusSummaryManagementCoreClient: ClientBase, IStatusSummaryManagementCoreClient
    {
        internal StatusSummaryManagementCoreClient (IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest): base (clientProxy, new Uri (uri, "status/")) 
        {
            // Read by every non-cached method to choose between the in-process executor and an
            // HTTP request. The cached methods never look at it.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        /// <summary>
        /// Passes base.Uri, the status-scoped address built in the constructor, to the base
        /// overload rather than the URI the caller originally supplied.
        /// </summary>
        public void ResetConnection ()
        {
            ResetConnection (base.Uri);
        }
    
        public  Replay.Core.Contracts.StatusSummary.StatusSummaryInfo GetStatusSummary()
        {
            // The template has no placeholders, so binding it against base.Uri with the empty
            // collection p only appends the literal segment after status/.
            var uriTemplate = new UriTemplate ("statusSummary");
            var p = new NameValueCollection();
            // Collects the operation's arguments in declaration order for the in-memory executor.
            // GetStatusSummary takes none, so this list stays empty.
            var parameters = new List<object>();
            // The in-memory branch returns from inside the if, so the HTTP code after the block
            // runs only when the flag is false.
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only when the current logger is a WebPerformanceLoggerImplementation does the
                // call get a fresh Guid, which gives each invocation a distinct tag to pair its
                // start and end marks. Any other logger is passed an empty tag.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                // The category "WCF" and the fully qualified contract method name label the mark.
                // The HTTP branch below uses the identical label, so timings from both paths are
                // reported under one name.
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
    
                // The interface and the method are named by string literals, so the compiler does
                // not check them against the contract. Renaming GetStatusSummary on
                // IStatusSummaryManagement requires editing this literal as well.
                Replay.Core.Contracts.StatusSummary.StatusSummaryInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetStatusSummary",
                    parameters);
    
                // Closes the mark with the tag opened above once the result is in hand, so the
                // measured span covers the whole in-process call.
                performanceLogger.EndMark (tag);
                return result;
            }
            
            // Reached only when DoInMemoryCalls is false. It repeats the mark setup with its own
            // locals because the ones above are scoped to the if block.
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
            
            // The generic argument sets the result type, and GET with no body is the verb for this
            // read; the bound address is base.Uri followed by statusSummary.
            Replay.Core.Contracts.StatusSummary.StatusSummaryInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetStatusSummary with the same two branches and the same mark label. The
        /// caller receives the call's own task, so awaiting it yields the StatusSummaryInfo
        /// directly.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo> StartGetStatusSummary()
        {
            var uriTemplate = new UriTemplate ("statusSummary");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
    
                // The mark opened above stays open until this task completes, not just until the
                // task is handed back, so asynchronous timings include the whole wait.
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetStatusSummary",
                    parameters);

                // ContinueWith with no options runs whether the task succeeds, faults or is
                // cancelled, so the mark is closed in every outcome. Because the continuation is a
                // separate task, EndMark may run after the caller has already resumed.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                // Returning result rather than the continuation task means the caller sees the
                // real StatusSummaryInfo, fault or cancellation, not the outcome of the logging
                // step.
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
            
            // Same address as the blocking HTTP form, base.Uri plus statusSummary, sent with GET.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            // The lambda captures this call's webPerformanceLogger and tag0. The mark closed later
            // is therefore the one opened here, even if WebPerformanceLogger.Current has changed
            // in the meantime.
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional read of the status summary. It always sends an HTTP GET, with no
        /// DoInMemoryCalls check, and passes the caller's knownETag to the base call. It returns
        /// ClientBase's CachedResponse wrapper instead of a bare StatusSummaryInfo. The mark label
        /// matches the plain read, so cached and uncached timings are grouped together.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo> CachedGetStatusSummary(string knownETag)
        {
            var uriTemplate = new UriTemplate ("statusSummary");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
            
            // The three-argument overload carries knownETag together with the URI and the verb.
            // How a matching or stale ETag is reflected in the CachedResponse is decided inside
            // ClientBase.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetStatusSummary. Like the blocking form it never takes the in-memory
        /// path, and it closes the mark through a continuation on the task it returns.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>> StartCachedGetStatusSummary(string knownETag)
        {
            var uriTemplate = new UriTemplate ("statusSummary");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetStatusSummary()");
            
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.StatusSummaryInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            // Runs after the cached request finishes in any state. The caller awaits result
            // itself, so the CachedResponse is not delayed by logging.
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        public  Replay.Core.Contracts.StatusSummary.DashboardInfo GetDashboardInfo()
        {
            // This bare literal is a separate route from dashboard/{agentId} and
            // dashboardDvmRepositories further down, even though all three begin with the same
            // word.
            var uriTemplate = new UriTemplate ("dashboard");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
    
                // No arguments are added to parameters, so the executor receives an empty list for
                // GetDashboardInfo.
                Replay.Core.Contracts.StatusSummary.DashboardInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetDashboardInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
            
            // HTTP path for the dashboard: a GET on the bound address, typed as DashboardInfo by
            // the generic argument.
            Replay.Core.Contracts.StatusSummary.DashboardInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetDashboardInfo. It picks its branch from DoInMemoryCalls at the moment of
        /// the call and returns the underlying task so the caller sees its real outcome.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.DashboardInfo> StartGetDashboardInfo()
        {
            var uriTemplate = new UriTemplate ("dashboard");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
    
                // The in-memory task carries the DashboardInfo as its result. The mark stays open
                // until that task completes.
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetDashboardInfo",
                    parameters);

                // Closes the in-memory mark once the task has finished, whatever its final state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
            
            // Same GET address as the blocking HTTP form; the end mark is attached on the next
            // line rather than written after a blocking wait.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Always sends a conditional GET for the dashboard over HTTP with the caller's knownETag,
        /// even when DoInMemoryCalls is set. It shares the GetDashboardInfo mark label.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.DashboardInfo> CachedGetDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboard");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
            
            // The ETag travels with the GET for the dashboard route, and the result is wrapped in
            // a CachedResponse of DashboardInfo.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Asynchronous form of CachedGetDashboardInfo. It sends the same conditional GET and
        /// returns the request's own task.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.DashboardInfo>> StartCachedGetDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboard");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDashboardInfo()");
            
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.DashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            // The captured tag ties this continuation to the mark opened a few lines above.
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        public  Replay.Core.Contracts.StatusSummary.CoreSystemInfo GetCoreSystemInfo()
        {
            // The route segment is case-sensitive text that the server must recognise, so it has
            // to match in all four GetCoreSystemInfo forms.
            var uriTemplate = new UriTemplate ("coreSystemInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
    
                // The string "GetCoreSystemInfo" must match the contract method name exactly,
                // because the executor is given only names and the argument list.
                Replay.Core.Contracts.StatusSummary.CoreSystemInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreSystemInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
            
            // Over HTTP the result is requested with GET and typed as CoreSystemInfo.
            Replay.Core.Contracts.StatusSummary.CoreSystemInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetCoreSystemInfo, with the same branch choice and mark label as the
        /// blocking form.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.CoreSystemInfo> StartGetCoreSystemInfo()
        {
            var uriTemplate = new UriTemplate ("coreSystemInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreSystemInfo",
                    parameters);

                // The continuation closes the mark only after the in-memory task finishes. The
                // method itself returns as soon as the task has been started.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
            
            // Starts the GET without waiting for it; the mark opened above is closed by the
            // continuation on the next line.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of core system information using the caller's knownETag. There is
        /// no in-memory branch.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.CoreSystemInfo> CachedGetCoreSystemInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("coreSystemInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
            
            // knownETag is passed to the base call unchanged, and the response comes back as a
            // CachedResponse of CoreSystemInfo.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetCoreSystemInfo. It is HTTP only and closes its mark when the
        /// request task ends.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>> StartCachedGetCoreSystemInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("coreSystemInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreSystemInfo()");
            
            // Same route and verb as the blocking cached call, but it returns a Task instead of
            // waiting for the response.
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreSystemInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Reads events selected by the request object. It is the only read here that sends data:
        /// in memory it passes infoRequest as the single argument to GetCoreEventsInfo, and over
        /// HTTP it POSTs infoRequest to base.Uri plus coreEventsInfo. No cached form exists for
        /// this operation.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.CoreEventsInfo GetCoreEventsInfo(Replay.Core.Contracts.StatusSummary.CoreEventsInfoRequest infoRequest)
        {
            // The template has no placeholders; everything that selects the events travels in
            // infoRequest, not in the URI.
            var uriTemplate = new UriTemplate ("coreEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            // infoRequest becomes the only element of the argument list, matching the
            // one-parameter contract method when the call runs in memory.
            parameters.Add(infoRequest);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreEventsInfo()");
    
                // The executor receives the request object itself, so both branches are given the
                // same infoRequest.
                Replay.Core.Contracts.StatusSummary.CoreEventsInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreEventsInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreEventsInfo()");
            
            // This overload takes two type arguments, the result type CoreEventsInfo and the
            // request type CoreEventsInfoRequest, and sends infoRequest with the POST verb.
            Replay.Core.Contracts.StatusSummary.CoreEventsInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo, Replay.Core.Contracts.StatusSummary.CoreEventsInfoRequest>(uriTemplate.BindByName(base.Uri, p), infoRequest, "POST");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetCoreEventsInfo. It builds the argument list and the POST the same way
        /// and returns the underlying task.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.CoreEventsInfo> StartGetCoreEventsInfo(Replay.Core.Contracts.StatusSummary.CoreEventsInfoRequest infoRequest)
        {
            var uriTemplate = new UriTemplate ("coreEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            // Added before the branch so the in-memory call below receives it.
            parameters.Add(infoRequest);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreEventsInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreEventsInfo",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreEventsInfo()");
            
            // Starts the POST with infoRequest and returns without waiting for the response.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo, Replay.Core.Contracts.StatusSummary.CoreEventsInfoRequest>(uriTemplate.BindByName(base.Uri, p), infoRequest, "POST");
            // Closes the GetCoreEventsInfo mark when the POST task completes, whether or not it
            // succeeded.
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
        
    
        /// <summary>
        /// Blocking read of the latest events. It returns the same CoreEventsInfo type as
        /// GetCoreEventsInfo but takes no request: in memory it calls GetLatestEvents by name with
        /// no arguments, and over HTTP it sends a GET to base.Uri plus latestEventsInfo.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.CoreEventsInfo GetLatestEvents()
        {
            var uriTemplate = new UriTemplate ("latestEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
    
                // Both this operation and GetCoreEventsInfo produce CoreEventsInfo, but the
                // method-name string is what picks the operation in memory.
                Replay.Core.Contracts.StatusSummary.CoreEventsInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetLatestEvents",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
            
            // A plain GET with no body; contrast with the POST used for coreEventsInfo.
            Replay.Core.Contracts.StatusSummary.CoreEventsInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetLatestEvents, with the same branch choice and the same mark label.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.CoreEventsInfo> StartGetLatestEvents()
        {
            var uriTemplate = new UriTemplate ("latestEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetLatestEvents",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
            
            // Starts the GET for latestEventsInfo; the next line ties the end mark to its
            // completion.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of the latest events with the caller's knownETag. It skips the
        /// in-memory branch entirely.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.CoreEventsInfo> CachedGetLatestEvents(string knownETag)
        {
            var uriTemplate = new UriTemplate ("latestEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
            
            // Returns the CachedResponse wrapper around CoreEventsInfo produced by ClientBase for
            // this conditional GET.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetLatestEvents; its mark closes when the request task reaches any
        /// final state.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>> StartCachedGetLatestEvents(string knownETag)
        {
            var uriTemplate = new UriTemplate ("latestEventsInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetLatestEvents()");
            
            // The same conditional GET, started without waiting for the response.
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreEventsInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Blocking read of home-page information for the core. In memory it calls GetCoreHomeInfo
        /// by name with no arguments; otherwise it sends a GET to base.Uri plus coreHomeInfo.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.CoreHomeInfo GetCoreHomeInfo()
        {
            var uriTemplate = new UriTemplate ("coreHomeInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
    
                Replay.Core.Contracts.StatusSummary.CoreHomeInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreHomeInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
            
            // The generic argument makes the base call return a CoreHomeInfo for this GET.
            Replay.Core.Contracts.StatusSummary.CoreHomeInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetCoreHomeInfo; it returns the call's own task so faults reach the caller.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.CoreHomeInfo> StartGetCoreHomeInfo()
        {
            var uriTemplate = new UriTemplate ("coreHomeInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetCoreHomeInfo",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
            
            // The same GET as the blocking form, started asynchronously, with its mark closed by
            // the continuation that follows.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of home information using the caller's knownETag; the in-memory
        /// flag is not consulted.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.CoreHomeInfo> CachedGetCoreHomeInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("coreHomeInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
            
            // knownETag is passed with the GET, and the result is a CachedResponse of
            // CoreHomeInfo.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetCoreHomeInfo, HTTP only.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>> StartCachedGetCoreHomeInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("coreHomeInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetCoreHomeInfo()");
            
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.CoreHomeInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            // Returning result rather than the continuation lets the caller observe the request's
            // own outcome.
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Blocking read of information about failed services. In memory it calls
        /// GetFailedServicesInfo by name with no arguments; over HTTP it sends a GET to base.Uri
        /// plus failedServicesInfo.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.FailedServicesInfo GetFailedServicesInfo()
        {
            var uriTemplate = new UriTemplate ("failedServicesInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
    
                Replay.Core.Contracts.StatusSummary.FailedServicesInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetFailedServicesInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
            
            // A GET typed as FailedServicesInfo; the mark closes right after the blocking call
            // returns.
            Replay.Core.Contracts.StatusSummary.FailedServicesInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetFailedServicesInfo, with the same two branches and label.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.FailedServicesInfo> StartGetFailedServicesInfo()
        {
            var uriTemplate = new UriTemplate ("failedServicesInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetFailedServicesInfo",
                    parameters);

                // The in-memory mark is closed by a continuation on the executor's task once it
                // finishes.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
            
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of failed-service information with the caller's knownETag,
        /// regardless of DoInMemoryCalls.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.FailedServicesInfo> CachedGetFailedServicesInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("failedServicesInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
            
            // The ETag-aware overload returns a CachedResponse of FailedServicesInfo.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetFailedServicesInfo; the end mark is attached to the request task.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>> StartCachedGetFailedServicesInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("failedServicesInfo");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetFailedServicesInfo()");
            
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.FailedServicesInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            // The continuation captures this call's logger and tag, so the mark closes even if the
            // request faults.
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Asks the core to retry starting the failed services and returns nothing. In memory it
        /// calls RetryStartFailedServices by name with no arguments; over HTTP it POSTs with no
        /// body to base.Uri plus restart/. There is no cached form.
        /// </summary>
        public  void RetryStartFailedServices()
        {
            var uriTemplate = new UriTemplate ("restart/");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.RetryStartFailedServices()");
    
                // The non-generic executor overload is used because the contract method returns
                // void, so there is no result to read.
                ExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "RetryStartFailedServices", 
                    parameters);
    
                // Closes the mark once the in-process retry call has returned.
                performanceLogger.EndMark (tag);
            }
            else
            {
                // This method uses if/else rather than an early return, so each branch declares
                // its own performanceLogger and tag with the same names without a clash.
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.RetryStartFailedServices()");
                
                // A POST without a request object and without a result type; only completion
                // matters to the caller.
                ExecuteServiceCall (uriTemplate.BindByName(base.Uri, p), "POST");
                performanceLogger.EndMark (tag);
            }
        }

        /// <summary>
        /// Task form of RetryStartFailedServices. It returns a plain Task that completes when the
        /// retry request finishes on either path.
        /// </summary>
        public Task StartRetryStartFailedServices()
        {
            var uriTemplate = new UriTemplate ("restart/");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.RetryStartFailedServices()");
    
                // The non-generic Start overload yields a Task with no result, matching the void
                // contract method.
                var result = StartExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "RetryStartFailedServices", 
                    parameters);

                // Closes the in-memory retry mark when the task completes in any state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.RetryStartFailedServices()");
                
                // Starts the bodiless POST to restart/ and returns its Task without waiting.
                var result = StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, p), "POST");
                // The same continuation pattern as the typed calls, applied to a Task that carries
                // no result.
                result.ContinueWith(t => performanceLogger.EndMark (tag));
                return result;
            }
        }
        
    
        /// <summary>
        /// Blocking read of the dashboard for one agent. The agentId goes into the URI for HTTP and
        /// into the argument list for in-memory calls. Over HTTP the request is a GET on base.Uri
        /// plus dashboard/ followed by the bound agent value.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.AgentDashboardInfo GetAgentDashboardInfo(string agentId)
        {
            // {agentId} is the only placeholder. BindByName fills it from the entry of the same
            // name in p, so the key added below must match it exactly.
            var uriTemplate = new UriTemplate ("dashboard/{agentId}");
            var p = new NameValueCollection();
            // The value is run through ParameterEncoder.Encode before binding, so the HTTP path
            // carries the encoded form rather than the raw id.
            p.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            // The in-memory argument is the raw agentId, not the encoded one, so only the HTTP
            // path sees the encoding.
            parameters.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
    
                // GetAgentDashboardInfo receives the single raw agentId from the parameters list.
                Replay.Core.Contracts.StatusSummary.AgentDashboardInfo result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetAgentDashboardInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
            
            // The bound address has the encoded agent id in place of {agentId}; it is sent with
            // GET and typed as AgentDashboardInfo.
            Replay.Core.Contracts.StatusSummary.AgentDashboardInfo result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetAgentDashboardInfo. It prepares the encoded URI value and the raw
        /// argument the same way before branching.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo> StartGetAgentDashboardInfo(string agentId)
        {
            var uriTemplate = new UriTemplate ("dashboard/{agentId}");
            var p = new NameValueCollection();
            // Both the encoded URI value and the raw argument are prepared before the branch, so
            // either path has what it needs.
            p.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            parameters.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
    
                // The in-memory task yields AgentDashboardInfo for the raw agentId.
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetAgentDashboardInfo",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
            
            // Starts the GET on the agent-specific address; the next line closes the mark when it
            // ends.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of one agent's dashboard. It takes agentId first and then
        /// knownETag, and it never uses the in-memory path.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo> CachedGetAgentDashboardInfo(string agentId, string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboard/{agentId}");
            var p = new NameValueCollection();
            // The same encoding step as the non-cached forms, so cached and uncached requests for
            // one agent bind to the same path.
            p.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            parameters.Add(agentId);
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
            
            // The knownETag goes with the GET for this agent's address, and the result is a
            // CachedResponse of AgentDashboardInfo.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetAgentDashboardInfo; it binds the encoded agent id into the path
        /// and returns the request task.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>> StartCachedGetAgentDashboardInfo(string agentId, string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboard/{agentId}");
            var p = new NameValueCollection();
            p.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            parameters.Add(agentId);
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetAgentDashboardInfo()");
            
            // Starts the conditional GET for this agent's dashboard without waiting for the
            // response.
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.AgentDashboardInfo>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Blocking read of the DvmRepositories dashboard collection. In memory it calls
        /// GetDvmRepositoriesDashboardInfo by name with no arguments; over HTTP it sends a GET to
        /// base.Uri plus dashboardDvmRepositories.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection GetDvmRepositoriesDashboardInfo()
        {
            var uriTemplate = new UriTemplate ("dashboardDvmRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
    
                // The executor is given the contract name, the method-name string and an empty
                // argument list, and returns a RepositoriesDashboardInfoCollection.
                Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetDvmRepositoriesDashboardInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
            
            // A GET typed as RepositoriesDashboardInfoCollection on the bound address.
            Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetDvmRepositoriesDashboardInfo, with the same branch choice and mark
        /// label.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection> StartGetDvmRepositoriesDashboardInfo()
        {
            var uriTemplate = new UriTemplate ("dashboardDvmRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetDvmRepositoriesDashboardInfo",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
            
            // Starts the GET and leaves the mark open until the continuation below runs.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of the DvmRepositories dashboard with the caller's knownETag;
        /// DoInMemoryCalls is not checked.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection> CachedGetDvmRepositoriesDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboardDvmRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
            
            // Returns the CachedResponse wrapper for RepositoriesDashboardInfoCollection from the
            // ETag-aware GET.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetDvmRepositoriesDashboardInfo; the end mark is tied to the request
        /// task.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>> StartCachedGetDvmRepositoriesDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboardDvmRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetDvmRepositoriesDashboardInfo()");
            
            // The same conditional GET, started without waiting for the response.
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.RepositoriesDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
        
    
        /// <summary>
        /// Blocking read of the O3EPhantom repository dashboard collection. In memory it calls
        /// GetO3EPhantomRepositoriesDashboardInfo by name with no arguments; over HTTP it sends a
        /// GET to base.Uri plus dashboardO3EPhantomRepositories.
        /// </summary>
        public  Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection GetO3EPhantomRepositoriesDashboardInfo()
        {
            var uriTemplate = new UriTemplate ("dashboardO3EPhantomRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
    
                // The method-name string here uses the plural Repositories, while the result type
                // name uses the singular Repository; both must stay exactly as the contract
                // declares them.
                Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetO3EPhantomRepositoriesDashboardInfo",
                    parameters);
    
                performanceLogger.EndMark (tag);
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
            
            // A GET typed as O3EPhantomRepositoryDashboardInfoCollection; the mark ends right
            // after it returns.
            Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection result0 = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET");
            webPerformanceLogger.EndMark (tag0);
            return result0;
        }

        /// <summary>
        /// Task form of GetO3EPhantomRepositoriesDashboardInfo, which returns the underlying task
        /// for either branch.
        /// </summary>
        public Task<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection> StartGetO3EPhantomRepositoriesDashboardInfo()
        {
            var uriTemplate = new UriTemplate ("dashboardO3EPhantomRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
                performanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
    
                var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(
                    "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement",
                    "GetO3EPhantomRepositoriesDashboardInfo",
                    parameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag0 = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag0, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
            
            // Starts the GET on the O3EPhantom route; the following continuation closes the mark
            // in any outcome.
            var result0 = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET");
            result0.ContinueWith(t => webPerformanceLogger.EndMark (tag0));
            return result0;
        }
    
        /// <summary>
        /// Conditional HTTP read of the O3EPhantom repository dashboard using the caller's
        /// knownETag, with no in-memory branch.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection> CachedGetO3EPhantomRepositoriesDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboardO3EPhantomRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
            
            // The ETag-aware overload returns a CachedResponse of
            // O3EPhantomRepositoryDashboardInfoCollection.
            var result = ExecuteServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            webPerformanceLogger.EndMark (tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetO3EPhantomRepositoriesDashboardInfo; it returns the request task
        /// and closes the mark when that task finishes.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>> StartCachedGetO3EPhantomRepositoriesDashboardInfo(string knownETag)
        {
            var uriTemplate = new UriTemplate ("dashboardO3EPhantomRepositories");
            var p = new NameValueCollection();
            var parameters = new List<object>();
            var webPerformanceLogger = WebPerformanceLogger.Current;
            string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString () : string.Empty;
            webPerformanceLogger.StartMark (tag, "WCF", "Replay.Core.Contracts.StatusSummary.IStatusSummaryManagement.GetO3EPhantomRepositoriesDashboardInfo()");
            
            // Starts the conditional GET with knownETag and returns at once, leaving the mark to
            // the continuation on the next line.
            var result = StartExecuteServiceCall<Replay.Core.Contracts.StatusSummary.O3EPhantomRepositoryDashboardInfoCollection>(uriTemplate.BindByName(base.Uri, p), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark (tag));
            return result;
        }
    }
}
