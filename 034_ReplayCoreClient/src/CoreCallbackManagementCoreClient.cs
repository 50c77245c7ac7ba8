/*
 * Sends calls to the core callback management service, either in-process or over HTTP. Each
 * non-cached method checks DoInMemoryCalls: when it is set, the call goes through
 * ExecuteInMemoryServiceCall, named by contract interface and method name, with the arguments in a
 * list. Otherwise a UriTemplate relative to the client's base URI is bound and sent as GET or
 * POST. Every call is wrapped in a performance logger mark, opened before the call and closed
 * after it, or in a continuation for the Start variants. The cached variants always use HTTP with
 * a caller-supplied ETag, whatever DoInMemoryCalls says.
 */
namespace Replay.Core.Client {
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Threading.Tasks;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using WCFClientBase;
    using Replay.Core.Contracts.CoreCallback;

    
    /// <summary>
    /// This is the WCF client class for interacting with the "CoreCallbackManagement" service.
    /// </summary>
    public class CoreCallbackManagementCoreClient : ClientBase, ICoreCallbackManagementCoreClient {
        internal CoreCallbackManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "corecallback/")) {
            // This flag decides, in each non-cached method, whether the call stays in-process or
            // goes over HTTP; the cached methods never read it.
            this.DoInMemoryCalls = doInMemoryCalls;
            // This class only stores this flag and never reads it itself.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }


        /// <summary>
        /// Forces the next service call to reset the underlying connection.
        /// </summary>
        public void ResetConnection() {
            // Passes this client's own base address, so only the connection for the
            // "corecallback/" endpoint is affected.
            this.ResetConnection(this.Uri);
        }


        /// <summary>
        /// Is a service method to verify client connectivity.
        /// </summary>
        public System.Guid VerifyConnect() {
            UriTemplate template = new UriTemplate("connect");
            // VerifyConnect has no URI parameters, so binding this empty collection yields the
            // base address plus "connect".
            NameValueCollection parameters = new NameValueCollection();
            // The in-memory call receives its arguments from this list in order; it stays empty
            // because VerifyConnect takes none.
            List<object> inMemoryRequestInstance = new List<object>();
            Profiling.WebPerformanceLogger logger;
            string tag;
            
            if(this.DoInMemoryCalls) {
                logger = Profiling.WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag, so marks
                // from concurrent calls are told apart only for that implementation.
                tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");

                // The interface and method names are plain strings, so they must match the
                // contract exactly for the in-process dispatch to find the operation.
                var result = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement", "VerifyConnect", inMemoryRequestInstance);
                
                logger.EndMark(tag);
                return result;
            }
            
            Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
            string performanceTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");
            // Over HTTP the operation is a GET on ".../corecallback/connect", and the response is
            // read back as a Guid.
            System.Guid wcfResult = this.ExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, parameters), "GET");
            performanceLogger.EndMark(performanceTag);
            return wcfResult;
        }


        /// <summary>
        /// Asynchronously start the sevice method 'VerifyConnect'
        /// </summary>
        /// <returns>The task which handles the asynchronous operation.</returns>
        public Task<System.Guid> StartVerifyConnect() {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryRequestInstance = new List<object>();
            
            if(this.DoInMemoryCalls) {
                Profiling.WebPerformanceLogger logger = Profiling.WebPerformanceLogger.Current;
                // The logger and tag are captured by the continuation below, so the mark is closed
                // on the same logger instance it was opened on.
                string tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");

                Task<System.Guid> inMemoryResult = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement", "VerifyConnect", inMemoryRequestInstance);
                // ContinueWith with no options runs on success, fault or cancellation alike. The
                // method returns the original task rather than the continuation, so a caller may
                // see the result before EndMark has run.
                inMemoryResult.ContinueWith(t => logger.EndMark(tag));
                return inMemoryResult;
            }
            
            Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
            string performanceTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");
            // The asynchronous HTTP path uses the same GET on "connect" as VerifyConnect, started
            // without waiting.
            Task<System.Guid> wcfResult = this.StartExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, parameters), "GET");
            // As in the in-memory branch, the returned task is the service task itself; the
            // logging continuation is not awaited by callers.
            wcfResult.ContinueWith(t => performanceLogger.EndMark(performanceTag));
            return wcfResult;
        }


        /// <summary>
        /// Is a service method to verify client connectivity.
        /// </summary>
        public CachedResponse<System.Guid> CachedVerifyConnect(string knownETag) {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryRequestInstance = new List<object>();
            // There is no in-memory branch here, so the mark is opened unconditionally and the
            // request always goes over HTTP.
            Profiling.WebPerformanceLogger logger = Profiling.WebPerformanceLogger.Current;
            string tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");
            // The base call receives the ETag the caller already holds and returns the result
            // wrapped in a CachedResponse rather than a bare Guid.
            CachedResponse<System.Guid> cachedResponse = this.ExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            logger.EndMark(tag);
            return cachedResponse;
        }


        /// <summary>
        /// Asynchronously start the sevice method 'CachedVerifyConnect'
        /// </summary>
        /// <returns>The task which handles the asynchronous operation.</returns>
        public Task<CachedResponse<System.Guid>> StartCachedVerifyConnect(string knownETag) {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryRequestInstance = new List<object>();
            Profiling.WebPerformanceLogger logger = Profiling.WebPerformanceLogger.Current;
            string tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The mark label names VerifyConnect, the same label as the non-cached calls, so
            // timings for cached and plain calls are recorded under one name.
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.VerifyConnect()");
            // This is the ETag-aware asynchronous overload of the base call; it returns a task of
            // CachedResponse.
            Task<CachedResponse<System.Guid>> wcfResult = this.StartExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            // The returned task is the service task itself, so the caller is not held back by the
            // logging continuation that closes the mark.
            wcfResult.ContinueWith(t => logger.EndMark(tag));
            return wcfResult;
        }
        
        
        /// <summary>
        /// Processes agent-type requests for callbacks from Core.
        /// </summary>
        /// <remarks>
        /// Throws a <see cref="Replay.Common.Contracts.FaultException"/> with <see cref="Replay.Common.Contracts.ErrorCode"/> InvalidRequestParameter when the <paramref name="coreCallbackRequest"/> is null.<br />
        /// Throws a <see cref="Replay.Common.Contracts.FaultException"/> with <see cref="Replay.Common.Contracts.ErrorCode"/> InvalidRequestParameter if the <see cref="CallbackType" /> in <paramref name="coreCallbackRequest"/> is not an Agent Protection <see cref="CallbackType" />.<br />
        /// </remarks>
        public Replay.Common.Contracts.CoreCallback.CoreCallbackResponse ProcessAgentProtectionRequest(Replay.Common.Contracts.CoreCallback.CoreCallbackRequest coreCallbackRequest) {
            // The operation lives at ".../corecallback/agentprotectionrequest"; the request
            // travels in the body, not in the URI.
            UriTemplate template = new UriTemplate("agentprotectionrequest");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryRequestInstance = new List<object>();
            // The request object is the single positional argument for the in-process call, and a
            // null request is passed along unchanged.
            inMemoryRequestInstance.Add(coreCallbackRequest);
            Profiling.WebPerformanceLogger logger;
            string tag;
            
            if(this.DoInMemoryCalls) {
                logger = Profiling.WebPerformanceLogger.Current;
                tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label differs from the dispatch names below only by the trailing
                // parentheses; both identify the same contract operation.
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.ProcessAgentProtectionRequest()");

                var result = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse>("Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement", "ProcessAgentProtectionRequest", inMemoryRequestInstance);
                
                logger.EndMark(tag);
                return result;
            }
            
            Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
            string performanceTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.ProcessAgentProtectionRequest()");
            // The generic arguments are response type then request type; the request is serialized
            // as the body of a POST.
            Replay.Common.Contracts.CoreCallback.CoreCallbackResponse wcfResult = this.ExecuteServiceCall<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse, Replay.Common.Contracts.CoreCallback.CoreCallbackRequest>(template.BindByName(this.Uri, parameters), coreCallbackRequest, "POST");
            performanceLogger.EndMark(performanceTag);
            return wcfResult;
        }


        /// <summary>
        /// Asynchronously start the sevice method 'ProcessAgentProtectionRequest'
        /// </summary>
        /// <returns>The task which handles the asynchronous operation.</returns>
        public Task<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse> StartProcessAgentProtectionRequest(Replay.Common.Contracts.CoreCallback.CoreCallbackRequest coreCallbackRequest) {
            UriTemplate template = new UriTemplate("agentprotectionrequest");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryRequestInstance = new List<object>();
            // As in the synchronous version, the request becomes the only in-memory argument, so
            // both paths send the same payload.
            inMemoryRequestInstance.Add(coreCallbackRequest);
            
            if(this.DoInMemoryCalls) {
                Profiling.WebPerformanceLogger logger = Profiling.WebPerformanceLogger.Current;
                string tag = logger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.ProcessAgentProtectionRequest()");

                Task<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse> inMemoryResult = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse>("Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement", "ProcessAgentProtectionRequest", inMemoryRequestInstance);
                // Closing the mark in a continuation means the timing covers the whole
                // asynchronous call, including any fault.
                inMemoryResult.ContinueWith(t => logger.EndMark(tag));
                return inMemoryResult;
            }
            
            Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
            string performanceTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceTag, "WCF", "Replay.Core.Contracts.CoreCallback.ICoreCallbackManagement.ProcessAgentProtectionRequest()");
            // This is the asynchronous counterpart of the POST above, with the same template, body
            // and response type.
            Task<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse> wcfResult = this.StartExecuteServiceCall<Replay.Common.Contracts.CoreCallback.CoreCallbackResponse, Replay.Common.Contracts.CoreCallback.CoreCallbackRequest>(template.BindByName(this.Uri, parameters), coreCallbackRequest, "POST");
            // The mark closes whenever the task ends, but callers await the returned task and not
            // this continuation.
            wcfResult.ContinueWith(t => performanceLogger.EndMark(performanceTag));
            return wcfResult;
        }
    }
}
