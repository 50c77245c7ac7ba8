/*
 * Client-side proxy for the core diagnostics management operations: starting diagnostic-info
 * gathering, restarting or stopping the service, cancelling a stop, and reading the service state.
 * Every operation has a blocking form and a Start-prefixed form that returns a Task. Each one
 * builds a relative URL from a UriTemplate bound to the client's corediag/ address and also a list
 * of arguments, then uses one of them depending on DoInMemoryCalls. With DoInMemoryCalls set, the
 * call goes through ExecuteInMemoryServiceCall, addressed by the contract interface name and the
 * operation name as strings; otherwise it goes through ExecuteServiceCall with the bound URL and
 * an HTTP verb. Each call is bracketed by StartMark and EndMark on the current web performance
 * logger under a per-call tag.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Security.Cryptography.X509Certificates;
    using Replay.Core.Contracts.Diagnostics;
    using WCFClientBase;
    using System.ServiceModel;

    /// <summary>
    /// ICoreDiagnosticsManagementCoreClient
    /// </summary>
    public class CoreDiagnosticsManagementCoreClient : ClientBase, ICoreDiagnosticsManagementCoreClient
    {
        internal CoreDiagnosticsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "corediag/"))
        {
            // DoInMemoryCalls is checked at the start of every operation below to choose between
            // in-memory dispatch and HTTP dispatch.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the client's own Uri, the one every template below is bound to, to the base
            // overload, so the reset targets this service's endpoint.
            ResetConnection(Uri);
        }
        /// <summary>
        /// Sends the collection request and returns the service's response. Over HTTP the request
        /// object is the POST body at diagnostic-info/; in memory it is the single argument to the
        /// StartGatheringDiagnosticInfo operation.
        /// </summary>
        public Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse StartGatheringDiagnosticInfo(Replay.Core.Contracts.Diagnostics.CollectDiagnosticInfoJobRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate(@"diagnostic-info/");
            // Holds values for template variables; it stays empty because diagnostic-info/ has
            // none.
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            // Argument list that only the in-memory path reads; the HTTP path sends request as a
            // body instead.
            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);

            // Decided per call from the flag stored in the constructor; both branches log under
            // the same mark label.
            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is a
                // WebPerformanceLoggerImplementation, and for any other logger the tag is
                // String.Empty. The same tag is then given to StartMark and EndMark to bracket
                // this one call.
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StartGatheringDiagnosticInfo()");
                // The operation is named by the contract interface's full name and the method name
                // as strings. EndMark runs only after a normal return; an exception from the call
                // propagates without reaching it.
                var returnValue = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse>("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "StartGatheringDiagnosticInfo", parameters);               performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StartGatheringDiagnosticInfo()");
                // Generic arguments are the response type and then the body type; the URL is bound
                // from the template and the verb is POST.
                var returnValue = ExecuteServiceCall<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse, Replay.Core.Contracts.Diagnostics.CollectDiagnosticInfoJobRequest>(uriTemplate.BindByName(Uri, uriParameters), request, @"POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }
    /// <summary>
    /// Task-returning form of StartGatheringDiagnosticInfo with the same URL, body and in-memory
    /// operation name. Its mark label also names StartGatheringDiagnosticInfo, so both forms are
    /// logged under one label.
    /// </summary>
    public System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse> StartStartGatheringDiagnosticInfo(Replay.Core.Contracts.Diagnostics.CollectDiagnosticInfoJobRequest request)
        {
            // The template and argument list are built exactly as in the blocking form, before the
            // branch, so both exist whichever path is taken.
            UriTemplate uriTemplate = new UriTemplate(@"diagnostic-info/");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StartGatheringDiagnosticInfo()");
                // The continuation runs EndMark once the returned task finishes, whether it
                // succeeded, faulted or was cancelled, because ContinueWith is called without
                // options. The original task, not the continuation, is returned, so callers see
                // the service result or exception directly.
                var returnValue = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse>("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "StartGatheringDiagnosticInfo", parameters);                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse>>((t) => { performanceLogger.EndMark(tag); return; }));                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StartGatheringDiagnosticInfo()");
                var returnValue = StartExecuteServiceCall<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse, Replay.Core.Contracts.Diagnostics.CollectDiagnosticInfoJobRequest>(uriTemplate.BindByName(Uri, uriParameters), request, @"POST");
                // Same bracketing as in the in-memory branch: EndMark runs when the HTTP task
                // reaches any final state.
                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.StartGatheringDiagnosticInformationResponse>>((t) => { performanceLogger.EndMark(tag); return; }));
                return returnValue;
            }
        }
    /// <summary>
    /// Asks the service to restart, with cancelAllJobs carried as a string in the URL path; nothing
    /// is returned.
    /// </summary>
    public void RestartService(string cancelAllJobs)
        {
            UriTemplate uriTemplate = new UriTemplate(@"restart/{cancelAllJobs}");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();
            // The value is encoded by ParameterEncoder before it fills the {cancelAllJobs}
            // segment, so the URL becomes the base address plus restart/ and the encoded value.
            // The in-memory list below gets the raw string instead.
            uriParameters.Add("cancelAllJobs", ParameterEncoder.Encode(cancelAllJobs));

            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(cancelAllJobs);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.RestartService()");
                // Uses the non-generic overload because the operation returns nothing. As in the
                // other blocking methods, an exception here skips EndMark.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "RestartService", parameters);performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.RestartService()");
                // Restart is sent as DELETE on restart/{cancelAllJobs} with no body, so the
                // argument travels only in the path.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"DELETE");
                performanceLogger.EndMark(tag);
            }
        }
    /// <summary>
    /// Task form of RestartService: the returned task completes when the DELETE or in-memory call
    /// does, and EndMark is attached as a continuation.
    /// </summary>
    public System.Threading.Tasks.Task StartRestartService(string cancelAllJobs)
        {
            UriTemplate uriTemplate = new UriTemplate(@"restart/{cancelAllJobs}");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();
            uriParameters.Add("cancelAllJobs", ParameterEncoder.Encode(cancelAllJobs));

            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(cancelAllJobs);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.RestartService()");
                // Only the raw cancelAllJobs string reaches the in-memory operation; the encoded
                // copy is used only for the URL.
                var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "RestartService", parameters);                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.RestartService()");
                var returnValue = StartExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"DELETE");
                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));
                return returnValue;
            }
        }
    /// <summary>
    /// Sends DELETE on stop/{cancelAllJobs}; it differs from RestartService only in the path
    /// segment and the operation name.
    /// </summary>
    public void StopService(string cancelAllJobs)
        {
            // The stop/ path is shared with CancelStopService. The two are told apart by the verb
            // (DELETE here, PUT there) and by the extra cancelAllJobs segment.
            UriTemplate uriTemplate = new UriTemplate(@"stop/{cancelAllJobs}");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();
            // Same encoding as in RestartService: the encoded value goes into the path and the raw
            // value into the in-memory list.
            uriParameters.Add("cancelAllJobs", ParameterEncoder.Encode(cancelAllJobs));

            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(cancelAllJobs);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StopService()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "StopService", parameters);performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StopService()");
                ExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"DELETE");
                performanceLogger.EndMark(tag);
            }
        }
    /// <summary>
    /// Task form of StopService; the marks bracket the whole asynchronous call, not just the moment
    /// it starts.
    /// </summary>
    public System.Threading.Tasks.Task StartStopService(string cancelAllJobs)
        {
            UriTemplate uriTemplate = new UriTemplate(@"stop/{cancelAllJobs}");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();
            uriParameters.Add("cancelAllJobs", ParameterEncoder.Encode(cancelAllJobs));

            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(cancelAllJobs);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StopService()");
                var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "StopService", parameters);                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.StopService()");
                // The HTTP task is what gets returned; the continuation chained on the next line
                // is neither returned nor awaited here.
                var returnValue = StartExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"DELETE");
                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));
                return returnValue;
            }
        }
    /// <summary>
    /// Calls the CancelStopService operation: PUT to stop/ with no body and no arguments.
    /// </summary>
    public void CancelStopService()
        {
            // Binds to the base address plus stop/ with no segment after it, unlike StopService's
            // stop/{cancelAllJobs}.
            UriTemplate uriTemplate = new UriTemplate(@"stop/");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            // The list stays empty because the operation takes no arguments.
            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.CancelStopService()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "CancelStopService", parameters);performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.CancelStopService()");
                // PUT on the same stop/ path that StopService targets with DELETE and an extra
                // segment.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"PUT");
                performanceLogger.EndMark(tag);
            }
        }
    /// <summary>
    /// Task form of CancelStopService, with EndMark chained to the task's completion.
    /// </summary>
    public System.Threading.Tasks.Task StartCancelStopService()
        {
            UriTemplate uriTemplate = new UriTemplate(@"stop/");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.CancelStopService()");
                // The non-generic Task overload is used because the operation has no result.
                var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "CancelStopService", parameters);                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.CancelStopService()");
                var returnValue = StartExecuteServiceCall(uriTemplate.BindByName(Uri, uriParameters), @"PUT");
                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task>((t) => { performanceLogger.EndMark(tag); return; }));
                return returnValue;
            }
        }
    /// <summary>
    /// Reads the service state, either through GET on state/ with no body or through the in-memory
    /// GetCurrentServiceState operation with no arguments.
    /// </summary>
    public Replay.Core.Contracts.Diagnostics.ServiceState GetCurrentServiceState()
        {
            UriTemplate uriTemplate = new UriTemplate(@"state/");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.GetCurrentServiceState()");
                // As in the other blocking methods, EndMark follows on the same line and runs only
                // if the call returns normally.
                var returnValue = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Diagnostics.ServiceState>("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "GetCurrentServiceState", parameters);               performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.GetCurrentServiceState()");
                // Only the response type is given as a generic argument, since a GET sends no
                // body.
                var returnValue = ExecuteServiceCall<Replay.Core.Contracts.Diagnostics.ServiceState>(uriTemplate.BindByName(Uri, uriParameters), @"GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }
    /// <summary>
    /// Task form of GetCurrentServiceState: the ServiceState arrives through the returned task, and
    /// EndMark is chained to its completion.
    /// </summary>
    public System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.ServiceState> StartGetCurrentServiceState()
        {
            UriTemplate uriTemplate = new UriTemplate(@"state/");
            var uriParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.GetCurrentServiceState()");
                var returnValue = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Diagnostics.ServiceState>("Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement", "GetCurrentServiceState", parameters);                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.ServiceState>>((t) => { performanceLogger.EndMark(tag); return; }));                return returnValue;
            }
            else
            {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;
                var tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Diagnostics.ICoreDiagnosticsManagement.GetCurrentServiceState()");
                // Same single-type-argument overload as the blocking form, but started
                // asynchronously.
                var returnValue = StartExecuteServiceCall<Replay.Core.Contracts.Diagnostics.ServiceState>(uriTemplate.BindByName(Uri, uriParameters), @"GET");
                returnValue.ContinueWith(new System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Diagnostics.ServiceState>>((t) => { performanceLogger.EndMark(tag); return; }));
                return returnValue;
            }
        }
    }
}
