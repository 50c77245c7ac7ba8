using System;
using System.Threading.Tasks;
using System.Collections.Specialized;
using WCFClientBase;
using System.Collections.Generic;
using Replay.Core.Contracts.Logging;
using Replay.Profiling;
using Replay.Core.Contracts;
using Replay.Core;
using System.ServiceModel;

namespace Replay.Core.Client
{
    /// <summary>
    /// The Execute*, StartExecute* and ResetConnection members it calls are not defined in this
    /// class. This class only supplies, per operation, a relative path, an HTTP verb, an optional
    /// body and an in-memory interface and operation name.
    /// </summary>
    public class LoggingManagementCoreClient : ClientBase, ILoggingManagementCoreClient
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create instances. The "logs/" suffix is
        /// resolved with standard relative Uri rules. A base whose path is /svc/ gives /svc/logs/.
        /// A base of /svc, with no trailing slash, has its last segment replaced and gives /logs/,
        /// so the trailing slash on the passed uri matters.
        /// </summary>
        internal LoggingManagementCoreClient(IClientAuthentication clientProxy, Uri uri, Boolean doInMemoryCalls, Boolean includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "logs/"))
        {
            // Every non-cached operation reads this flag to choose between in-memory dispatch and
            // an HTTP request. The Cached* methods always use HTTP whatever its value.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Rebuilds the connection against this client's own Uri property, so callers don't need to
        /// supply an address again.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(this.Uri);
        }

        /// <summary>
        /// Blocking read of the registered trace logs. The in-memory branch passes an empty
        /// argument list. The HTTP branch sends a GET to the bound address: with a base ending in
        /// logs/, that is logs/allRegisteredTraceLogs.
        /// </summary>
        public EnabledTraceLogsCollection AllRegisteredTraceLogs()
        {
            // The template is a literal path with no {variables}, so binding it with an empty
            // parameter collection just resolves the path against the base address.
            UriTemplate requestUriTemplate = new UriTemplate("allRegisteredTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            // Only the in-memory branch reads this list. It stays empty here because the operation
            // takes no input.
            List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                // The logger is fetched from WebPerformanceLogger.Current on each call, so a
                // logger swapped in between calls is used by the next one. The tag pairs StartMark
                // with EndMark: it is a fresh GUID when the current logger is a
                // WebPerformanceLoggerImplementation, and an empty string otherwise, in which case
                // overlapping calls share one tag.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The label names the contract operation, not this client method. The Start* and
                // Cached* variants pass the same label, so their timings are recorded under one
                // name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

                // The interface and operation are passed as strings, which the compiler does not
                // check against ILoggingManagement. Renaming the contract method means editing
                // these strings by hand.
                var method = ExecuteInMemoryServiceCall<EnabledTraceLogsCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "AllRegisteredTraceLogs", arguments);

                // EndMark is reached only when the call returns normally. If the call throws, the
                // exception propagates before this line runs.
                performanceLogger.EndMark(tag);

                return method;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

                // BindByName resolves the template against the current Uri each time the method
                // runs, so the address always reflects that property at call time.
                var method = ExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                performanceLogger.EndMark(tag);

                return method;
            }
        }

        /// <summary>
        /// Asynchronous form: it starts the call and returns the task without waiting. The mark is
        /// opened at once and closed later by a continuation.
        /// </summary>
        public Task<EnabledTraceLogsCollection> StartAllRegisteredTraceLogs()
        {
	        UriTemplate requestUriTemplate = new UriTemplate("allRegisteredTraceLogs");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

                // Same interface and operation strings as the blocking form, so both forms reach
                // the same in-memory target.
                var task = this.StartExecuteInMemoryServiceCall<EnabledTraceLogsCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "AllRegisteredTraceLogs", arguments);

                // ContinueWith with no options runs after the task ends in any state, including
                // faulted or cancelled, so the mark is closed even on failure. The continuation's
                // own task is dropped and the caller gets the original task, so awaiting it does
                // not wait for EndMark to finish.
                task.ContinueWith(t =>
                {
                    // The lambda captures the local logger and tag. EndMark therefore goes to the
                    // same logger that received StartMark, even if WebPerformanceLogger.Current
                    // changes before the task completes.
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

                // The HTTP task is returned as produced by the base call. Any fault stays on it
                // for the caller to observe.
                var task = this.StartExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// ETag-aware read that always goes over HTTP and ignores DoInMemoryCalls. knownETag is
        /// passed unchanged to the base overload, which returns a CachedResponse wrapper instead of
        /// the bare collection.
        /// </summary>
        public CachedResponse<EnabledTraceLogsCollection> CachedAllRegisteredTraceLogs(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("allRegisteredTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

            // In this three-argument GET overload the ETag is the last argument. The type argument
            // is still the payload type, EnabledTraceLogsCollection; the overload adds the
            // CachedResponse wrapper.
            var method = ExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return method;
        }

        /// <summary>
        /// Task form of the cached read. The task's result is the CachedResponse, and the mark is
        /// closed by a continuation whatever the outcome.
        /// </summary>
        public Task<CachedResponse<EnabledTraceLogsCollection>> StartCachedAllRegisteredTraceLogs(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("allRegisteredTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.AllRegisteredTraceLogs()");

            var task = this.StartExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            // As in the other Start* methods, the caller gets the request task, not this
            // continuation.
            task.ContinueWith(t =>
            {
                performanceLogger.EndMark(tag);
            });

            return task;
        }

        /// <summary>
        /// Same shape as AllRegisteredTraceLogs and the same result type. The two differ here only
        /// in the path segment and the operation name.
        /// </summary>
        public EnabledTraceLogsCollection GetEnabledTraceLogs()
        {
            // The read path is enabledTraceLogs. The writes use enableTraceLogs
            // (SetEnabledTraceLogs) and enableTraceLog (EnableTraceLog), so these three
            // near-identical strings must be kept distinct.
            UriTemplate requestUriTemplate = new UriTemplate("enabledTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

                // The operation string matches this method's name, unlike the write operations
                // below, where path and operation name differ.
                var method = ExecuteInMemoryServiceCall<EnabledTraceLogsCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "GetEnabledTraceLogs", arguments);

                performanceLogger.EndMark(tag);

                return method;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

                var method = ExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                performanceLogger.EndMark(tag);

                return method;
            }
        }

        /// <summary>
        /// Task form of GetEnabledTraceLogs. It chooses its transport at call time from
        /// DoInMemoryCalls, like the blocking form.
        /// </summary>
        public Task<EnabledTraceLogsCollection> StartGetEnabledTraceLogs()
        {
	        UriTemplate requestUriTemplate = new UriTemplate("enabledTraceLogs");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

                var task = this.StartExecuteInMemoryServiceCall<EnabledTraceLogsCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "GetEnabledTraceLogs", arguments);

                // Closes the mark after success, fault or cancellation alike. The continuation's
                // task is discarded.
                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

                // Sends a GET with no body. The payload comes back as the task's result.
                var task = this.StartExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Cached read of the enabled set. It has no in-memory branch, so it needs a reachable HTTP
        /// endpoint even when DoInMemoryCalls is set.
        /// </summary>
        public CachedResponse<EnabledTraceLogsCollection> CachedGetEnabledTraceLogs(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("enabledTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

            // The ETag is passed as given, with no check here for null or empty values.
            var method = ExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return method;
        }

        /// <summary>
        /// Task form of the cached enabled-set read. Its result is a CachedResponse wrapping
        /// EnabledTraceLogsCollection.
        /// </summary>
        public Task<CachedResponse<EnabledTraceLogsCollection>> StartCachedGetEnabledTraceLogs(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("enabledTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetEnabledTraceLogs()");

            var task = this.StartExecuteServiceCall<EnabledTraceLogsCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            task.ContinueWith(t =>
            {
                performanceLogger.EndMark(tag);
            });

            return task;
        }

        /// <summary>
        /// Sends one trace log to be enabled. The object travels as the single in-memory argument
        /// or as the HTTP body. This is the only operation in this class that uses PUT; the other
        /// writes use POST.
        /// </summary>
        public void EnableTraceLog(EnabledTraceLog traceLog)
        {
            UriTemplate requestUriTemplate = new UriTemplate("enableTraceLog");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(traceLog);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.EnableTraceLog()");

                // The non-generic overload is used because the operation returns nothing to the
                // caller.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "EnableTraceLog", arguments);

                performanceLogger.EndMark(tag);
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.EnableTraceLog()");

                // The type argument here is the body type, not a result type. Nothing is returned,
                // and the method ends once the call completes.
                ExecuteServiceCall<EnabledTraceLog>(requestUriTemplate.BindByName(Uri, parameters), traceLog, "PUT");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Returns a plain Task, so completion or fault of the call is all the caller can observe.
        /// </summary>
        public Task StartEnableTraceLog(EnabledTraceLog traceLog)
        {
	        UriTemplate requestUriTemplate = new UriTemplate("enableTraceLog");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(traceLog);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.EnableTraceLog()");

                // The argument list built above holds exactly one element, traceLog, in the order
                // the operation expects.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "EnableTraceLog", arguments);

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.EnableTraceLog()");

                // Uses PUT, matching the blocking form. Changing the verb in only one of the two
                // forms would make them address the endpoint differently.
                var task = this.StartExecuteServiceCall<EnabledTraceLog>(requestUriTemplate.BindByName(Uri, parameters), traceLog, "PUT");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Posts a DisableTraceLogsRequest to the unregisterTraceLogs path. The operation string,
        /// UnregisterTraceLogs, does not match the request type's name, so both strings must be
        /// kept in line with the contract.
        /// </summary>
        public void UnregisterTraceLogs(DisableTraceLogsRequest disableTraceLogsRequest)
        {
            UriTemplate requestUriTemplate = new UriTemplate("unregisterTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(disableTraceLogsRequest);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.UnregisterTraceLogs()");

                // The request object is the only entry in the argument list; the in-memory
                // dispatch gets no other input.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "UnregisterTraceLogs", arguments);

                performanceLogger.EndMark(tag);
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.UnregisterTraceLogs()");

                // POST with the request as body. Any response content is discarded.
                ExecuteServiceCall<DisableTraceLogsRequest>(requestUriTemplate.BindByName(Uri, parameters), disableTraceLogsRequest, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of UnregisterTraceLogs. The mark spans from the call to whenever the returned
        /// task ends.
        /// </summary>
        public Task StartUnregisterTraceLogs(DisableTraceLogsRequest disableTraceLogsRequest)
        {
	        UriTemplate requestUriTemplate = new UriTemplate("unregisterTraceLogs");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(disableTraceLogsRequest);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.UnregisterTraceLogs()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "UnregisterTraceLogs", arguments);

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.UnregisterTraceLogs()");

                // The generic argument again names the body type, and the returned Task carries no
                // result.
                var task = this.StartExecuteServiceCall<DisableTraceLogsRequest>(requestUriTemplate.BindByName(Uri, parameters), disableTraceLogsRequest, "POST");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Posts an EnableTraceLogsRequest to the enableTraceLogs path, while the operation string
        /// is SetEnabledTraceLogs. The path and the operation name are independent, and each must
        /// match its own side.
        /// </summary>
        public void SetEnabledTraceLogs(EnableTraceLogsRequest enableTraceLogsRequest)
        {
            UriTemplate requestUriTemplate = new UriTemplate("enableTraceLogs");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(enableTraceLogsRequest);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.SetEnabledTraceLogs()");

                // Passes the request object as the single in-memory argument. The contract
                // operation name, not the path, identifies the target here.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "SetEnabledTraceLogs", arguments);

                performanceLogger.EndMark(tag);
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.SetEnabledTraceLogs()");

                // Uses POST, not the PUT used by EnableTraceLog, even though both paths start with
                // "enable".
                ExecuteServiceCall<EnableTraceLogsRequest>(requestUriTemplate.BindByName(Uri, parameters), enableTraceLogsRequest, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of SetEnabledTraceLogs, with the same path, verb and operation name as the
        /// blocking form.
        /// </summary>
        public Task StartSetEnabledTraceLogs(EnableTraceLogsRequest enableTraceLogsRequest)
        {
	        UriTemplate requestUriTemplate = new UriTemplate("enableTraceLogs");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(enableTraceLogsRequest);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.SetEnabledTraceLogs()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "SetEnabledTraceLogs", arguments);

                // Closes the mark in any completion state. The caller's await does not wait for
                // this continuation.
                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.SetEnabledTraceLogs()");

                var task = this.StartExecuteServiceCall<EnableTraceLogsRequest>(requestUriTemplate.BindByName(Uri, parameters), enableTraceLogsRequest, "POST");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Reads a StringCollection from the traceLogSuggestions path or the TraceLogSuggestions
        /// operation. Unlike the other reads, it returns a framework collection type instead of a
        /// contract type.
        /// </summary>
        public StringCollection TraceLogSuggestions()
        {
            UriTemplate requestUriTemplate = new UriTemplate("traceLogSuggestions");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

                // The type argument sets how the in-memory result is typed on return.
                var method = ExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "TraceLogSuggestions", arguments);

                performanceLogger.EndMark(tag);

                return method;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

                var method = ExecuteServiceCall<StringCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                performanceLogger.EndMark(tag);

                return method;
            }
        }

        /// <summary>
        /// Task form of TraceLogSuggestions. The result becomes available once the underlying call
        /// completes.
        /// </summary>
        public Task<StringCollection> StartTraceLogSuggestions()
        {
	        UriTemplate requestUriTemplate = new UriTemplate("traceLogSuggestions");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

                var task = this.StartExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Logging.ILoggingManagement", "TraceLogSuggestions", arguments);

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

                // Sends a GET with no body; the StringCollection is the task's result.
                var task = this.StartExecuteServiceCall<StringCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Cached read of the suggestions. It always uses HTTP and wraps the StringCollection in a
        /// CachedResponse.
        /// </summary>
        public CachedResponse<StringCollection> CachedTraceLogSuggestions(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("traceLogSuggestions");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

            var method = ExecuteServiceCall<StringCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return method;
        }

        /// <summary>
        /// Task form of the cached suggestions read. EndMark runs in a continuation that the caller
        /// does not wait for.
        /// </summary>
        public Task<CachedResponse<StringCollection>> StartCachedTraceLogSuggestions(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("traceLogSuggestions");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.TraceLogSuggestions()");

            var task = this.StartExecuteServiceCall<StringCollection>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            task.ContinueWith(t =>
            {
                performanceLogger.EndMark(tag);
            });

            return task;
        }

        /// <summary>
        /// Posts new LogTargetSettings to the changeLogTargetSettings path. The matching read,
        /// GetLogTargetSettings, uses logTargetSettings, so the writer and the reader address
        /// different paths for the same type.
        /// </summary>
        public void ChangeLogTargetSettings(LogTargetSettings settings)
        {
            UriTemplate requestUriTemplate = new UriTemplate("changeLogTargetSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(settings);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.ChangeLogTargetSettings()");

                // The settings object is the single in-memory argument.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "ChangeLogTargetSettings", arguments);

                performanceLogger.EndMark(tag);
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.ChangeLogTargetSettings()");

                // The settings go as the POST body, and the response is not returned.
                ExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), settings, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of ChangeLogTargetSettings. It returns a plain Task, with the mark closed by a
        /// continuation.
        /// </summary>
        public Task StartChangeLogTargetSettings(LogTargetSettings settings)
        {
	        UriTemplate requestUriTemplate = new UriTemplate("changeLogTargetSettings");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();
            // request body is implied
            arguments.Add(settings);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.ChangeLogTargetSettings()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Logging.ILoggingManagement", "ChangeLogTargetSettings", arguments);

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.ChangeLogTargetSettings()");

                // Uses POST, matching the blocking form.
                var task = this.StartExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), settings, "POST");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Reads the current LogTargetSettings from the logTargetSettings path or the
        /// GetLogTargetSettings operation, chosen by DoInMemoryCalls.
        /// </summary>
        public LogTargetSettings GetLogTargetSettings()
        {
            UriTemplate requestUriTemplate = new UriTemplate("logTargetSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

                // The argument list is empty because the operation takes no input.
                var method = ExecuteInMemoryServiceCall<LogTargetSettings>("Replay.Core.Contracts.Logging.ILoggingManagement", "GetLogTargetSettings", arguments);

                performanceLogger.EndMark(tag);

                return method;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

                // GET with no body. Its result is returned after EndMark, so the measured span
                // includes deserialization done inside the call.
                var method = ExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                performanceLogger.EndMark(tag);

                return method;
            }
        }

        /// <summary>
        /// Task form of GetLogTargetSettings. The task's result is the settings object.
        /// </summary>
        public Task<LogTargetSettings> StartGetLogTargetSettings()
        {
	        UriTemplate requestUriTemplate = new UriTemplate("logTargetSettings");
	        NameValueCollection parameters = new NameValueCollection();
	        List<Object> arguments = new List<Object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

                var task = this.StartExecuteInMemoryServiceCall<LogTargetSettings>("Replay.Core.Contracts.Logging.ILoggingManagement", "GetLogTargetSettings", arguments);

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

                // As elsewhere, the bound address comes from the Uri property at call time.
                var task = this.StartExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), "GET");

                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });

                return task;
            }

        }

        /// <summary>
        /// Cached settings read. It always uses HTTP and passes knownETag unchanged to the base
        /// overload, which returns a CachedResponse.
        /// </summary>
        public CachedResponse<LogTargetSettings> CachedGetLogTargetSettings(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("logTargetSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

            var method = ExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return method;
        }

        /// <summary>
        /// Task form of the cached settings read. The caller gets the request task, and the mark is
        /// closed separately whether the request succeeds or fails.
        /// </summary>
        public Task<CachedResponse<LogTargetSettings>> StartCachedGetLogTargetSettings(String knownETag)
        {
            UriTemplate requestUriTemplate = new UriTemplate("logTargetSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> arguments = new List<Object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Logging.ILoggingManagement.GetLogTargetSettings()");

            var task = this.StartExecuteServiceCall<LogTargetSettings>(requestUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            // Captures the logger and tag from this call, so EndMark pairs with this call's
            // StartMark.
            task.ContinueWith(t =>
            {
                performanceLogger.EndMark(tag);
            });

            return task;
        }

    }
}
