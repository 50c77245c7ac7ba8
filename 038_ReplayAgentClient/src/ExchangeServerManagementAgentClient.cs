/*
 * Sends Exchange server command operations (run a command, read its status, cancel it) from an
 * agent client, either through an in-process dispatcher or as HTTP requests under an
 * "exchangeServer/" address. Each operation comes in a blocking form and a Task-returning "Start"
 * form. The status query also has ETag-aware forms that return a CachedResponse. Every call is
 * bracketed by a "WCF" performance mark from WebPerformanceLogger.Current. DoInMemoryCalls, set
 * once in the constructor, chooses the transport for every operation except the cached ones, which
 * always go over HTTP.
 */
#pragma warning disable 1591
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Exchange;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Agent.Client {

    /// <summary>
    /// Client for the IExchangeServerManagement contract, built on ClientBase, whose Uri, transport
    /// helpers and in-memory dispatch are used by every method here.
    /// </summary>
    public class ExchangeServerManagementAgentClient : ClientBase, IExchangeServerManagementAgentClient {

        internal ExchangeServerManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "exchangeServer/"))
        {
            // Fixed for the client's lifetime, and read on every non-cached call to choose between
            // the in-memory and HTTP paths.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the combined exchangeServer address from the constructor, not the caller's
            // original base address.
            ResetConnection(Uri);
        }

        /// <devdoc>
        ///    This contract is responsible for running a PowerShell request on a target
        ///    server.
        /// </devdoc>
        public void ExecuteExchangeServerCommand(ExchangeServerCommandRequest request)
        {
            
            // The template is bound to the service root only on the HTTP path; the in-memory path
            // names the contract and method as strings instead.
            UriTemplate resource = new UriTemplate("executeCommand");
            // Stays empty because none of the templates in this client contain placeholders to
            // fill.
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);

            // Both branches time the call with the same mark label, so the in-memory and HTTP
            // calls are measured together under one name.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                // A fresh Guid gives each call a distinct mark id when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets an empty id, so
                // concurrent marks are not told apart by id for those loggers.
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id, 
                    "WCF", 
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.ExecuteExchangeServerCommand()"
                    );

                // The in-memory dispatch receives the contract's full interface name, the method
                // name and a list holding the request as its only argument.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "ExecuteExchangeServerCommand", parameters);

                marker.EndMark(id);
            }
            else
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id,
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.ExecuteExchangeServerCommand()"
                    );

                // Over HTTP the request object is sent as the body of a PUT to
                // .../exchangeServer/executeCommand.
                ExecuteServiceCall(resource.BindByName(Uri, args), request, "PUT");

                marker.EndMark(id);
            }
        }

        /// <devdoc>
        ///    This contract is responsible for running a PowerShell request on a target
        ///    server.
        /// </devdoc>
        public System.Threading.Tasks.Task StartExecuteExchangeServerCommand(ExchangeServerCommandRequest request)
        {
            
            UriTemplate resource = new UriTemplate("executeCommand");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.ExecuteExchangeServerCommand()");

                // Returns as soon as the call is started; the mark is not ended here, because the
                // call may still be running.
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "ExecuteExchangeServerCommand", parameters);
                
                // ContinueWith without options runs after the task completes, faults or is
                // cancelled, so the mark is ended in every outcome. The original task is returned,
                // not this continuation, so callers awaiting it do not wait for EndMark, and a
                // fault surfaces from the returned task.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.ExecuteExchangeServerCommand()");

                // Same PUT with the request body as the blocking form, but started without waiting
                // for the response.
                var task = StartExecuteServiceCall(resource.BindByName(Uri, args), request, "PUT");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <devdoc>
        ///    This contract returns the status of a running or recently run
        /// PowerShell command.
        /// </devdoc>
        public ExchangeServerCommandStatus GetExchangeServerCommandStatus()
        {
            
            UriTemplate resource = new UriTemplate("getCommandStatus");
            NameValueCollection args = new NameValueCollection();
            // Left empty because GetExchangeServerCommandStatus takes no arguments.
            var parameters = new System.Collections.Generic.List<object>();

            ExchangeServerCommandStatus contractResponse; 
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id, 
                    "WCF", 
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()"
                    );

                // The typed overload returns the contract's ExchangeServerCommandStatus result
                // directly from the in-memory dispatch.
                contractResponse = ExecuteInMemoryServiceCall<ExchangeServerCommandStatus>("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "GetExchangeServerCommandStatus", parameters);

                marker.EndMark(id);
                return contractResponse;
            }
            else
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id, 
                    "WCF", 
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()"
                    );

                // A GET with no body to .../exchangeServer/getCommandStatus, with the response
                // read as ExchangeServerCommandStatus.
                contractResponse = ExecuteServiceCall<ExchangeServerCommandStatus>(resource.BindByName(Uri, args), "GET");
                
                marker.EndMark(id);
                return contractResponse;
            }
        }

        /// <devdoc>
        ///    This contract returns the status of a running or recently run
        /// PowerShell command.
        /// </devdoc>
        public System.Threading.Tasks.Task<ExchangeServerCommandStatus> StartGetExchangeServerCommandStatus()
        {
            
            UriTemplate resource = new UriTemplate("getCommandStatus");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()");

                // Typed Task form, so the returned task's Result is the status once the in-memory
                // call finishes.
                var task = StartExecuteInMemoryServiceCall<ExchangeServerCommandStatus>("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "GetExchangeServerCommandStatus", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()");

                var task = StartExecuteServiceCall<ExchangeServerCommandStatus>(resource.BindByName(Uri, args), "GET");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <devdoc>
        ///    This contract returns the status of a running or recently run
        /// PowerShell command.
        /// </devdoc>
        public CachedResponse<ExchangeServerCommandStatus> CachedGetExchangeServerCommandStatus(string knownETag)
        {
            
            UriTemplate resource = new UriTemplate("getCommandStatus");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();

            WebPerformanceLogger marker =WebPerformanceLogger.Current;
            string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            marker.StartMark(
                id, 
                "WCF", 
                "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()"
                );

            // No DoInMemoryCalls branch here: this form always issues the HTTP GET and passes
            // knownETag to ExecuteServiceCall, which returns a CachedResponse wrapper instead of a
            // bare status.
            CachedResponse<ExchangeServerCommandStatus> contractResponse = ExecuteServiceCall<ExchangeServerCommandStatus>(resource.BindByName(Uri, args), "GET", knownETag);
            
            marker.EndMark(id);
            return contractResponse;
        }

        /// <devdoc>
        ///    This contract returns the status of a running or recently run
        /// PowerShell command.
        /// </devdoc>
        public System.Threading.Tasks.Task<CachedResponse<ExchangeServerCommandStatus>> StartCachedGetExchangeServerCommandStatus(string knownETag)
        {
            
            UriTemplate resource = new UriTemplate("getCommandStatus");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();

            WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(
                tag, 
                "WCF",
                "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.GetExchangeServerCommandStatus()");

            // Asynchronous counterpart of the cached GET, also HTTP-only. knownETag is handed to
            // StartExecuteServiceCall in the same way.
            var task = StartExecuteServiceCall<ExchangeServerCommandStatus>(resource.BindByName(Uri, args), "GET", knownETag);
            
            // The mark is ended after the cached request completes or fails, while the caller
            // receives the original request task.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <devdoc>
        ///    This contract cancels a running PowerShell request.
        /// </devdoc>
        public void CancelExchangeServerCommand()
        {
            
            UriTemplate resource = new UriTemplate("cancelCommand");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id, 
                    "WCF", 
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.CancelExchangeServerCommand()"
                    );

                // Same dispatch as the other operations, with an empty argument list since
                // cancelling takes no parameters.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "CancelExchangeServerCommand", parameters);

                marker.EndMark(id);
            }
            else
            {
                WebPerformanceLogger marker =WebPerformanceLogger.Current;
                string id = (marker is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                marker.StartMark(
                    id, 
                    "WCF", 
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.CancelExchangeServerCommand()"
                    );

                // Cancellation over HTTP is a DELETE to .../exchangeServer/cancelCommand with no
                // body.
                ExecuteServiceCall(resource.BindByName(Uri, args), "DELETE");

                marker.EndMark(id);
            }
        }

        /// <devdoc>
        ///    This contract cancels a running PowerShell request.
        /// </devdoc>
        public System.Threading.Tasks.Task StartCancelExchangeServerCommand()
        {
            
            UriTemplate resource = new UriTemplate("cancelCommand");
            NameValueCollection args = new NameValueCollection();
            var parameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.CancelExchangeServerCommand()");

                // Untyped Task form, because cancelling returns no value.
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeServerManagement", "CancelExchangeServerCommand", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger =WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(
                    tag, 
                    "WCF",
                    "Replay.Agent.Contracts.Exchange.IExchangeServerManagement.CancelExchangeServerCommand()");

                // Starts the DELETE without waiting; as in the other Start methods, the mark is
                // ended by the continuation below and the request task itself is returned.
                var task = StartExecuteServiceCall(resource.BindByName(Uri, args), "DELETE");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
    }
}
