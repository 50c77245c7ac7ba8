/*
 * Wraps the replication service's recovery-point and replicated-volume-image queries as client
 * calls that either invoke the service contract in process or issue HTTP GETs against routes under
 * "slave/agents/{agentId}". Every method fills a UriTemplate with encoded arguments for the HTTP
 * path and also collects the raw arguments in a list for the in-process path. The DoInMemoryCalls
 * flag inherited from the base client chooses between the two paths for the plain and Start forms.
 * The Cached forms never read that flag: they always go over HTTP, pass the caller's ETag to the
 * base call and return a CachedResponse wrapper. Each call is bracketed by StartMark and EndMark
 * on the current web performance logger, and the async forms end the mark in a continuation on the
 * returned task.
 */
namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient : WCFClientBase.ClientBase, Replay.Core.Client.IReplicationCommunicationCoreClient
    {
        /// <summary>
        /// Asynchronous fetch of all recovery-point summaries for one agent. The returned task is
        /// the base call's own task, so awaiting it yields the collection directly and does not
        /// wait for the profiling continuation attached below.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> StartGetAgentRecoveryPoints(string agentId)
        {
            // The template is relative, and BindByName later resolves it against the client's base
            // Uri, so the request goes to the base Uri followed by "slave/agents/" and the encoded
            // agentId in place of {agentId}.
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rps");
            // Template values are looked up by placeholder name, so each key added here fills only
            // the placeholder with the same name between braces; the values pass through
            // ParameterEncoder before they are bound.
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            // The in-process path receives the raw argument, not the encoded copy that goes into
            // the URI, because no URI is built on that path.
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            // DoInMemoryCalls is read once at the start of the call, so changing it while a task
            // is running affects only later calls, never one already dispatched.
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is the
                // WebPerformanceLoggerImplementation type, which gives each call its own tag so
                // its start and end marks pair up even when several calls overlap; any other
                // logger type gets string.Empty.
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method with "()" appended, and the in-memory and
                // HTTP branches use the same label, so both routes of this operation are timed
                // under one name.
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPoints()");
                {
                    // The in-memory call is addressed by the contract interface's full name and
                    // the method name as string literals, with RequestParams as the argument list;
                    // a rename on the contract side is not caught by the compiler here.
                    System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> __result__ = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRecoveryPoints", RequestParams);
                    // ContinueWith without options runs after the task ends whether it succeeded,
                    // faulted or was cancelled, so the mark is closed in each case. The
                    // continuation task itself is discarded and the original task is returned, so
                    // a fault still reaches the caller through __result__.
                    __result__.ContinueWith((t) =>
                    {
                        // The logger and tag were captured in locals before the call, so EndMark
                        // reaches the same logger instance and tag as StartMark even if
                        // WebPerformanceLogger.Current has changed by the time the task completes.
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
            else
            {
                // The HTTP branch repeats the same profiling setup as the in-memory branch; only
                // the base call that follows differs.
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPoints()");
                {
                    // Sends a GET to the bound absolute URI; on this branch the argument travels
                    // in the path rather than in RequestParams.
                    System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> __result__ = base.StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET");
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
        }

        /// <summary>
        /// Synchronous conditional fetch of an agent's recovery points. It always goes over HTTP,
        /// whatever DoInMemoryCalls holds, and hands knownETag to the base call together with the
        /// GET, returning the base class's CachedResponse wrapper instead of the bare collection.
        /// </summary>
        public global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> CachedGetAgentRecoveryPoints(string agentId, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            // Cached and uncached forms share this label, so profiling output counts both under
            // GetAgentRecoveryPoints.
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPoints()");
            {
                // EndMark follows this call only on a normal return; if ExecuteServiceCall throws,
                // the exception leaves the method before the mark is ended.
                global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> ___result___ = base.ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async twin of CachedGetAgentRecoveryPoints: the three-argument StartExecuteServiceCall
        /// overload yields Task&lt;CachedResponse&lt;T&gt;&gt;, while T is still given as the bare
        /// collection type.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> StartCachedGetAgentRecoveryPoints(string agentId, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPoints()");
            {
                // The ETag overload is chosen by passing knownETag as a third argument; the
                // generic argument stays the inner collection type and the wrapping is done by the
                // base call.
                System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> __result__ = base.StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                // As in the other async forms, the mark closes on completion of any kind, and the
                // returned task is not delayed by the continuation.
                __result__.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(performanceTag);
                });
                return __result__;
            }
        }

        /// <summary>
        /// Fetches one slice of an agent's recovery points. skipCount and maxCount arrive as
        /// strings and are bound as path segments, so for instance agentId "a1", skipCount "20" and
        /// maxCount "10", with values the encoder leaves as they are, bind to
        /// "slave/agents/a1/skipCount/20/maxCount/10/rps" under the base Uri.
        /// </summary>
        public Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection SelectRangeAgentRecoveryPoints(string agentId, string skipCount, string maxCount)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/skipCount/{skipCount}/maxCount/{maxCount}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            // Each of the three placeholders gets its own encoded entry, keyed by the same name it
            // has in the template.
            helperTplParams.Add("skipCount", WCFClientBase.ParameterEncoder.Encode(skipCount));
            helperTplParams.Add("maxCount", WCFClientBase.ParameterEncoder.Encode(maxCount));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            // Added in the same order as the method's parameters, agentId, skipCount, maxCount;
            // the in-memory call receives them as an unnamed list, so only their position tells
            // them apart.
            RequestParams.Add(agentId);
            RequestParams.Add(skipCount);
            RequestParams.Add(maxCount);
            // Synchronous form: both branches block until the result arrives, then close the mark
            // before returning it.
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
                // ExecuteInMemoryServiceCall is the blocking form of the in-memory dispatch used
                // by the Start methods, addressed the same way by contract and method name
                // strings.
                Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection ___result___ = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SelectRangeAgentRecoveryPoints", RequestParams);
                // As in the other synchronous forms, EndMark is reached only if the call above
                // returns normally.
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
                // The HTTP branch binds all three encoded values into the path and issues a
                // blocking GET.
                Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection ___result___ = base.ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET");
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async paging call with the same template, argument order and branch choice as
        /// SelectRangeAgentRecoveryPoints, returning the base task directly rather than a
        /// continuation.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> StartSelectRangeAgentRecoveryPoints(string agentId, string skipCount, string maxCount)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/skipCount/{skipCount}/maxCount/{maxCount}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            helperTplParams.Add("skipCount", WCFClientBase.ParameterEncoder.Encode(skipCount));
            helperTplParams.Add("maxCount", WCFClientBase.ParameterEncoder.Encode(maxCount));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            RequestParams.Add(skipCount);
            RequestParams.Add(maxCount);
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
                {
                    System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> __result__ = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SelectRangeAgentRecoveryPoints", RequestParams);
                    // The continuation only closes the profiling mark; the caller observes the
                    // result and any fault through the returned __result__, not through this
                    // continuation.
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
                {
                    // HTTP branch of the async paging call: the bound URI carries agentId,
                    // skipCount and maxCount, so this path needs no RequestParams.
                    System.Threading.Tasks.Task<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> __result__ = base.StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET");
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
        }

        /// <summary>
        /// Cached paging call over HTTP only. The ETag goes with the request for this exact URI,
        /// and skipCount and maxCount are part of that URI, so each distinct slice is requested
        /// under its own address.
        /// </summary>
        public global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> CachedSelectRangeAgentRecoveryPoints(string agentId, string skipCount, string maxCount, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/skipCount/{skipCount}/maxCount/{maxCount}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            helperTplParams.Add("skipCount", WCFClientBase.ParameterEncoder.Encode(skipCount));
            helperTplParams.Add("maxCount", WCFClientBase.ParameterEncoder.Encode(maxCount));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            RequestParams.Add(skipCount);
            RequestParams.Add(maxCount);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
            {
                // Blocking GET with the caller's ETag; the CachedResponse from the base call is
                // returned unchanged after the mark is ended.
                global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> ___result___ = base.ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async form of CachedSelectRangeAgentRecoveryPoints: same bound URI and ETag, with the
        /// result delivered as Task&lt;CachedResponse&lt;T&gt;&gt;.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> StartCachedSelectRangeAgentRecoveryPoints(string agentId, string skipCount, string maxCount, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/skipCount/{skipCount}/maxCount/{maxCount}/rps");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            helperTplParams.Add("skipCount", WCFClientBase.ParameterEncoder.Encode(skipCount));
            helperTplParams.Add("maxCount", WCFClientBase.ParameterEncoder.Encode(maxCount));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            RequestParams.Add(skipCount);
            RequestParams.Add(maxCount);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SelectRangeAgentRecoveryPoints()");
            {
                System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> __result__ = base.StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                // Ends the mark when the request completes in any state, using the logger and tag
                // captured before the call.
                __result__.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(performanceTag);
                });
                return __result__;
            }
        }

        /// <summary>
        /// Returns how many recovery points the agent has as an int, from the "rpsCount" route or
        /// in process from GetAgentRecoveryPointsCount, chosen by DoInMemoryCalls like the other
        /// plain forms.
        /// </summary>
        public int GetAgentRecoveryPointsCount(string agentId)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rpsCount");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
                // The generic argument int makes the base call produce the count itself; no
                // collection or wrapper is involved on this path.
                int ___result___ = base.ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRecoveryPointsCount", RequestParams);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
                // HTTP branch: the count comes back from the bound "rpsCount" URI through the same
                // blocking ExecuteServiceCall used by the collection queries.
                int ___result___ = base.ExecuteServiceCall<int>(tpl.BindByName(Uri, helperTplParams), "GET");
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async count query; the returned Task&lt;int&gt; is the base call's own task, with
        /// EndMark attached as a side continuation.
        /// </summary>
        public System.Threading.Tasks.Task<int> StartGetAgentRecoveryPointsCount(string agentId)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rpsCount");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
                {
                    // In-process dispatch by contract and method name, with agentId as the only
                    // positional argument.
                    System.Threading.Tasks.Task<int> __result__ = base.StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRecoveryPointsCount", RequestParams);
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
                {
                    // GET on the "rpsCount" route; the bound URI carries the encoded agentId.
                    System.Threading.Tasks.Task<int> __result__ = base.StartExecuteServiceCall<int>(tpl.BindByName(Uri, helperTplParams), "GET");
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
        }

        /// <summary>
        /// Cached count query over HTTP only, returning CachedResponse&lt;int&gt; built by the base
        /// call from the GET and knownETag.
        /// </summary>
        public global::WCFClientBase.CachedResponse<int> CachedGetAgentRecoveryPointsCount(string agentId, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rpsCount");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
            {
                // The mark is ended only after this call returns; a thrown exception skips EndMark
                // and propagates to the caller.
                global::WCFClientBase.CachedResponse<int> ___result___ = base.ExecuteServiceCall<int>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async cached count query; the same bound URI and ETag are used as in
        /// CachedGetAgentRecoveryPointsCount.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<int>> StartCachedGetAgentRecoveryPointsCount(string agentId, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/rpsCount");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPointsCount()");
            {
                System.Threading.Tasks.Task<global::WCFClientBase.CachedResponse<int>> __result__ = base.StartExecuteServiceCall<int>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                // Closes the mark once the request finishes, whatever its outcome, without
                // delaying the returned task.
                __result__.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(performanceTag);
                });
                return __result__;
            }
        }

        /// <summary>
        /// Fetches summary info on an agent's replicated volume images from the
        /// "replicatedVolumeImagesNew" route, or in process through the contract method
        /// GetBasicReplicatedVolumeImagesInfo54X; the route name and the method name differ, so a
        /// search for one does not find the other.
        /// </summary>
        public Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection GetBasicReplicatedVolumeImagesInfo54X(string agentId)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/replicatedVolumeImagesNew");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");
                // The in-process call names the contract method as a string, and its result type
                // must match what that method returns for the call to produce this collection
                // type.
                Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection ___result___ = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetBasicReplicatedVolumeImagesInfo54X", RequestParams);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");
                // HTTP branch: a blocking GET on the bound route, returning the summary collection
                // after the mark is ended.
                Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection ___result___ = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET");
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }

        /// <summary>
        /// Async form of the volume-image query; the same branch choice and argument handling
        /// apply, and the base task is returned directly.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> StartGetBasicReplicatedVolumeImagesInfo54X(string agentId)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/replicatedVolumeImagesNew");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            if (DoInMemoryCalls == true)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");
                {
                    // In-process async dispatch with agentId as the single positional argument in
                    // RequestParams.
                    System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> __result__ = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetBasicReplicatedVolumeImagesInfo54X", RequestParams);
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");
                {
                    // HTTP async dispatch; the bound URI carries the encoded agentId and
                    // RequestParams is not passed.
                    System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> __result__ = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET");
                    __result__.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(performanceTag);
                    });
                    return __result__;
                }
            }
        }

        /// <summary>
        /// Cached volume-image query over HTTP only, passing knownETag to the base call; it shares
        /// the profiling label of the uncached forms.
        /// </summary>
        public global::WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> CachedGetBasicReplicatedVolumeImagesInfo54X(string agentId, string knownETag)
        {
            System.UriTemplate tpl = new System.UriTemplate("slave/agents/{agentId}/replicatedVolumeImagesNew");
            System.Collections.Specialized.NameValueCollection helperTplParams = new System.Collections.Specialized.NameValueCollection();
            helperTplParams.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.Collections.Generic.List<object> RequestParams = new System.Collections.Generic.List<object>();
            RequestParams.Add(agentId);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string performanceTag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");
            {
                // Blocking GET with the caller's ETag; EndMark runs only after a normal return,
                // and the CachedResponse is handed back unchanged.
                global::WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> ___result___ = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(tpl.BindByName(Uri, helperTplParams), "GET", knownETag);
                performanceLogger.EndMark(performanceTag);
                return ___result___;
            }
        }
    }
}
