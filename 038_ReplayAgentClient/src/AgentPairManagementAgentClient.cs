/*
 * Wraps the agent pairing service behind synchronous methods and Task-returning Start methods.
 * Each non-cached method either dispatches the call in process, by contract name and method name,
 * or sends an HTTP request to a URI under the "pair/" path. The choice is made by the
 * DoInMemoryCalls flag that the constructor stores. Every call brackets its work between StartMark
 * and EndMark on the current WebPerformanceLogger with one id per call. Synchronous calls close
 * the mark inline and asynchronous ones close it in a continuation. The Cached variants always go
 * over HTTP and pass a known ETag along.
 */
namespace Replay.Agent.Client
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;

    using Replay.Agent.Contracts.Pairing;
    using Replay.Common.Contracts.Pairing;
    using Replay.Profiling;
    using WCFClientBase;

    #endregion

    /// <summary>
    /// Implements the Agent client class for the AgentPairManagement WCF service
    /// </summary>
    public class AgentPairManagementAgentClient : ClientBase, IAgentPairManagementAgentClient
    {
        /// <summary>
        /// Instantiates a new AgentPairManagementAgentClient instance.
        /// </summary>
        /// <param name="clientProxy">Authentication provider for web requests.</param>
        /// <param name="uri">The uri to the service.</param>
        /// <param name="doInMemoryCalls">DoInMemoryCalls.</param>
        /// <param name="includeTimestampIntoRequest">Determines whether a client timestamp should be submitted with the request.</param>
        internal AgentPairManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest )
            : base(clientProxy, new Uri(uri, "pair/" ))
        {
            this.DoInMemoryCalls = doInMemoryCalls;
            // No method in this class reads this flag; the constructor only stores it.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Re-initializes all connections for the previously passed authentication provider with the current base url.
        /// </summary>
        public void ResetConnection()
        {
            // this.Uri already carries the "pair/" segment added in the constructor, so a reset
            // keeps pointing at the pairing endpoint rather than at the URI originally passed in.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Calls the service method Pair
        /// </summary>
        /// <param name="agentPairingSettings">The agentPairingSettings to send with the request.</param>
        /// <returns>The result of the service call from Pair.</returns>
        public AgentPairingResult Pair( AgentPairingSettings agentPairingSettings )
        {
            UriTemplate template = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            // Only the in-memory dispatch reads the argument list; over HTTP the settings travel
            // as the PUT body instead.
            List<object> arguments = new List<object>();
            arguments.Add(agentPairingSettings);
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID as its mark id. Any
                // other logger gets an empty string, so its StartMark and EndMark share that empty
                // id on every call.
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.Pair()");
                // Dispatch names the contract by its full name and the method by a string literal,
                // so renaming either on the contract side means changing these literals too.
                var inMemoryResult = this.ExecuteInMemoryServiceCall<AgentPairingResult>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "Pair", arguments);
                logger.EndMark(performanceLoggerId);
                return inMemoryResult;
            }

            // The in-memory branch above returns early, so exactly one mark is opened per call,
            // either there or here.
            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.Pair()");

            // This overload is given both the result type and the body type and sends
            // agentPairingSettings with the PUT verb to the bound URI. EndMark runs only after it
            // returns, so the mark spans the whole round trip.
            var result = this.ExecuteServiceCall<AgentPairingResult, AgentPairingSettings>(template.BindByName(this.Uri, parameters), agentPairingSettings, "PUT");
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the service method Pair asynchronously
        /// </summary>
        /// <param name="agentPairingSettings">The agentPairingSettings to send with the request.</param>
        /// <returns>The task of the async service call.</returns>
        public Task<AgentPairingResult> StartPair( AgentPairingSettings agentPairingSettings )
        {
            // Builds the same URI, argument list and PUT request as Pair, but hands back the task
            // instead of waiting for its result.
            var template = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            var arguments = new List<object>();
            arguments.Add(agentPairingSettings);
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.Pair()");
                var task = this.StartExecuteInMemoryServiceCall<AgentPairingResult>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "Pair", arguments);
                // ContinueWith runs after the task finishes in any state, faulted or cancelled
                // included, so the mark is closed either way. The continuation task is discarded,
                // and the caller receives the original task with its result untouched.
                task.ContinueWith(t =>
                {
                    // The lambda captures logger and performanceLoggerId, so the mark ends on the
                    // same logger and id even if WebPerformanceLogger.Current has changed by the
                    // time the task completes.
                    logger.EndMark(performanceLoggerId);
                });
                return task;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.Pair()");
            {
                // The extra brace block gives this task variable its own scope. C# forbids a local
                // in an enclosing block from sharing a name with one declared in a nested block,
                // and the in-memory if block above already declares task.
                var task = this.StartExecuteServiceCall<AgentPairingResult, AgentPairingSettings>(template.BindByName(this.Uri, parameters), agentPairingSettings, "PUT");
                task.ContinueWith(t =>
                {
                    // Because EndMark runs in a continuation, a caller awaiting the returned task
                    // may resume before this mark has been closed.
                    globalLogger.EndMark(globalPerformanceLoggerId);
                });
                return task;
            }
        
        }

        /// <summary>
        /// Calls the service method GetPairingSettings
        /// </summary>
        /// <returns>The result of the service call from GetPairingSettings.</returns>
        public AgentPairingSettings GetPairingSettings()
        {
            // With the empty template the GET is sent to the pairing root. Pair writes to that
            // same address with PUT, and RemovePairing targets it with DELETE.
            UriTemplate template = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            // Nothing is added, so the in-memory dispatch receives an empty argument list for this
            // parameterless method.
            List<object> arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark name is the contract's full name plus the method name, which keeps
                // timings for each service method apart under the "WCF" category.
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");
                var inMemoryResult = this.ExecuteInMemoryServiceCall<AgentPairingSettings>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "GetPairingSettings", arguments);
                logger.EndMark(performanceLoggerId);
                return inMemoryResult;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");

            // This overload takes only the result type and the verb, so no request body goes with
            // the GET.
            var result = this.ExecuteServiceCall<AgentPairingSettings>(template.BindByName(this.Uri, parameters), "GET");
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the service method GetPairingSettings asynchronously
        /// </summary>
        /// <returns>The task of the async service call.</returns>
        public Task<AgentPairingSettings> StartGetPairingSettings()
        {
            var template = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            var arguments = new List<object>();
            // Same branch as GetPairingSettings; only the executor differs, returning a task whose
            // completion closes the mark.
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");
                var task = this.StartExecuteInMemoryServiceCall<AgentPairingSettings>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "GetPairingSettings", arguments);
                task.ContinueWith(t =>
                {
                    // Captured values again tie this EndMark to the logger and id used by the
                    // StartMark above.
                    logger.EndMark(performanceLoggerId);
                });
                return task;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");
            {
                // Separate brace scope for the same reason as in StartPair: the in-memory branch
                // above already declares a local named task.
                var task = this.StartExecuteServiceCall<AgentPairingSettings>(template.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t =>
                {
                    globalLogger.EndMark(globalPerformanceLoggerId);
                });
                return task;
            }
        
        }

        /// <summary>
        /// Calls the CachedGetPairingSettings method of the web service
        /// </summary>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A CachedResponse instance containing the result of the service call</returns>
        public CachedResponse<AgentPairingSettings> CachedGetPairingSettings( string knownETag )
        {
            UriTemplate template = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            // Unlike the uncached methods there is no DoInMemoryCalls check, so this call always
            // goes over HTTP even on a client built for in-memory calls.
            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The mark is named after GetPairingSettings(), so cached and uncached fetches are
            // timed under one name and cannot be told apart by it.
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");

            // The three-argument overload adds knownETag, the tag the caller already holds. It
            // returns a CachedResponse wrapper rather than the bare settings.
            var result = this.ExecuteServiceCall<AgentPairingSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the CachedGetPairingSettings method of the web service asynchronously
        /// </summary>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A task yielding a CachedResponse instance containing the result of the service call</returns>
        public Task<CachedResponse<AgentPairingSettings>> StartCachedGetPairingSettings( string knownETag )
        {
            UriTemplate template = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            // There is no in-memory branch here, so the task variable below needs no separate
            // brace scope.
            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.GetPairingSettings()");

            var task = this.StartExecuteServiceCall<AgentPairingSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            // The mark closes whether the task succeeds, faults or is cancelled. The caller gets
            // the original task, not the continuation.
            task.ContinueWith(t =>
            {
                globalLogger.EndMark(globalPerformanceLoggerId);
            });
            return task;
        }

        /// <summary>
        /// Calls the service method VerifyConnect
        /// </summary>
        /// <returns>The result of the service call from VerifyConnect.</returns>
        public Guid VerifyConnect()
        {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");
                // The in-memory executor returns a Guid directly; the HTTP path below obtains the
                // same type from a GET to the connect address.
                var inMemoryResult = this.ExecuteInMemoryServiceCall<Guid>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "VerifyConnect", arguments );
                logger.EndMark(performanceLoggerId);
                return inMemoryResult;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");

            // Only the result type and verb are passed, so the GET carries no body and no
            // parameters.
            var result = this.ExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET");
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the service method VerifyConnect asynchronously
        /// </summary>
        /// <returns>The task of the async service call.</returns>
        public Task<Guid> StartVerifyConnect()
        {
            var template = new UriTemplate("connect");
            var parameters = new NameValueCollection();
            var arguments = new List<object>();
            // The branch mirrors VerifyConnect but returns without blocking; the mark stays open
            // until the returned task completes.
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");
                var task = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "VerifyConnect", arguments);
                task.ContinueWith(t =>
                {
                    logger.EndMark(performanceLoggerId);
                });
                return task;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");
            {
                // Scoped in its own braces because the in-memory block above also declares task.
                var task = this.StartExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t =>
                {
                    globalLogger.EndMark(globalPerformanceLoggerId);
                });
                return task;
            }
        
        }

        /// <summary>
        /// Calls the CachedVerifyConnect method of the web service
        /// </summary>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A CachedResponse instance containing the result of the service call</returns>
        public CachedResponse<Guid> CachedVerifyConnect( string knownETag )
        {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            // The HTTP path is taken unconditionally, even when DoInMemoryCalls is true.
            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");

            // The same connect GET as VerifyConnect, but the ETag is passed along, and the Guid
            // comes back wrapped in a CachedResponse.
            var result = this.ExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the CachedVerifyConnect method of the web service asynchronously
        /// </summary>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A task yielding a CachedResponse instance containing the result of the service call</returns>
        public Task<CachedResponse<Guid>> StartCachedVerifyConnect( string knownETag )
        {
            UriTemplate template = new UriTemplate("connect");
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnect()");

            // The returned task is the service task itself; the EndMark continuation hangs off it
            // without changing its result.
            var task = this.StartExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t =>
            {
                globalLogger.EndMark(globalPerformanceLoggerId);
            });
            return task;
        }

        /// <summary>
        /// Calls the service method VerifyConnectWithOptionalAuthentication
        /// </summary>
        /// <param name="useNtlmOnly">The useNtlmOnly to send with the request.</param>
        /// <returns>The result of the service call from VerifyConnectWithOptionalAuthentication.</returns>
        public Guid VerifyConnectWithOptionalAuthentication( string useNtlmOnly )
        {
            // BindByName fills {useNtlmOnly} by name, so the key added to parameters must match
            // this variable exactly. A value v produces connect/?useNtlmOnly= followed by the
            // encoded form of v.
            UriTemplate template = new UriTemplate("connect/?useNtlmOnly={useNtlmOnly}");
            NameValueCollection parameters = new NameValueCollection();
            // The HTTP path sees the value after ParameterEncoder.Encode, while the in-memory path
            // gets the raw string from the argument list, so the two routes receive useNtlmOnly in
            // different forms.
            parameters.Add("useNtlmOnly", ParameterEncoder.Encode(useNtlmOnly));
            List<object> arguments = new List<object>();
            // The raw string is the single positional argument for the in-memory dispatch.
            arguments.Add(useNtlmOnly);
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");
                // The method name passed here must match the contract's method exactly, since
                // dispatch is by string.
                var inMemoryResult = this.ExecuteInMemoryServiceCall<Guid>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "VerifyConnectWithOptionalAuthentication", arguments);
                logger.EndMark(performanceLoggerId);
                return inMemoryResult;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");

            // The bound URI already carries the query string, so the GET needs no body.
            var result = this.ExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET");
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the service method VerifyConnectWithOptionalAuthentication asynchronously
        /// </summary>
        /// <param name="useNtlmOnly">The useNtlmOnly to send with the request.</param>
        /// <returns>The task of the async service call.</returns>
        public Task<Guid> StartVerifyConnectWithOptionalAuthentication( string useNtlmOnly )
        {
            var template = new UriTemplate("connect/?useNtlmOnly={useNtlmOnly}");
            var parameters = new NameValueCollection();
            // The value is encoded here for the URI and kept raw in the argument list, just as in
            // the synchronous version.
            parameters.Add("useNtlmOnly", ParameterEncoder.Encode(useNtlmOnly));
            var arguments = new List<object>();
            arguments.Add(useNtlmOnly);
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");
                // The in-memory task is returned as-is; the continuation only closes the mark.
                var task = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "VerifyConnectWithOptionalAuthentication", arguments);
                task.ContinueWith(t =>
                {
                    logger.EndMark(performanceLoggerId);
                });
                return task;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");
            {
                // Separate brace scope, as the in-memory block above also declares task.
                var task = this.StartExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t =>
                {
                    globalLogger.EndMark(globalPerformanceLoggerId);
                });
                return task;
            }
        
        }

        /// <summary>
        /// Calls the CachedVerifyConnectWithOptionalAuthentication method of the web service
        /// </summary>
        /// <param name="useNtlmOnly">The useNtlmOnly.</param>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A CachedResponse instance containing the result of the service call</returns>
        public CachedResponse<Guid> CachedVerifyConnectWithOptionalAuthentication( string useNtlmOnly, string knownETag )
        {
            UriTemplate template = new UriTemplate("connect/?useNtlmOnly={useNtlmOnly}");
            NameValueCollection parameters = new NameValueCollection();
            // The value is still encoded for the URI. The argument list filled next is not read on
            // this path, because no in-memory dispatch happens here.
            parameters.Add("useNtlmOnly", ParameterEncoder.Encode(useNtlmOnly));
            List<object> arguments = new List<object>();
            arguments.Add(useNtlmOnly);
            // There is no DoInMemoryCalls check, so even an in-memory client sends this request
            // over HTTP with the ETag.
            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");

            // The bound URI with its query string and knownETag go to the caching overload, which
            // wraps the Guid in a CachedResponse.
            var result = this.ExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            globalLogger.EndMark(globalPerformanceLoggerId );
            return result;
        }

        /// <summary>
        /// Calls the CachedVerifyConnectWithOptionalAuthentication method of the web service asynchronously
        /// </summary>
        /// <param name="useNtlmOnly">The useNtlmOnly.</param>
        /// <param name="knownETag">The known etag</param>
        /// <returns>A task yielding a CachedResponse instance containing the result of the service call</returns>
        public Task<CachedResponse<Guid>> StartCachedVerifyConnectWithOptionalAuthentication( string useNtlmOnly, string knownETag )
        {
            UriTemplate template = new UriTemplate("connect/?useNtlmOnly={useNtlmOnly}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("useNtlmOnly", ParameterEncoder.Encode(useNtlmOnly));
            List<object> arguments = new List<object>();
            arguments.Add(useNtlmOnly);

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.VerifyConnectWithOptionalAuthentication()");

            // Same request as CachedVerifyConnectWithOptionalAuthentication, returned as a task;
            // the mark closes in the continuation after completion in any state.
            var task = this.StartExecuteServiceCall<Guid>(template.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t =>
            {
                globalLogger.EndMark(globalPerformanceLoggerId);
            });
            return task;
        }

        /// <summary>
        /// Calls the service method RemovePairing
        /// </summary>
        public void RemovePairing()
        {
            // The empty template binds to the pairing root, so the DELETE removes the resource
            // that Pair writes and GetPairingSettings reads.
            UriTemplate template = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.RemovePairing()");
                // The non-generic in-memory overload is used because the method returns no value;
                // the early return keeps the HTTP path from also running.
                this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "RemovePairing", arguments );
                logger.EndMark(performanceLoggerId);
                return;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.RemovePairing()");

            // The non-generic ExecuteServiceCall sends the DELETE and yields nothing. EndMark runs
            // once it returns normally.
            this.ExecuteServiceCall(template.BindByName(this.Uri, parameters), "DELETE");
            globalLogger.EndMark(globalPerformanceLoggerId );
        }

        /// <summary>
        /// Calls the service method RemovePairing asynchronously
        /// </summary>
        /// <returns>The task of the async service call.</returns>
        public Task StartRemovePairing()
        {
            var template = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            var arguments = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string performanceLoggerId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(performanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.RemovePairing()");
                // A plain Task is returned here, since there is no result; the continuation still
                // closes the mark after success, fault or cancellation.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Pairing.IAgentPairManagement", "RemovePairing", arguments);
                task.ContinueWith(t =>
                {
                    logger.EndMark(performanceLoggerId);
                });
                return task;
            }

            var globalLogger = WebPerformanceLogger.Current;
            string globalPerformanceLoggerId = globalLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            globalLogger.StartMark(globalPerformanceLoggerId, "WCF", "Replay.Agent.Contracts.Pairing.IAgentPairManagement.RemovePairing()");
            {
                // Own brace scope because the in-memory block above declares a local named task;
                // this task is the one handed back to the caller.
                var task = this.StartExecuteServiceCall(template.BindByName(this.Uri, parameters), "DELETE");
                task.ContinueWith(t =>
                {
                    // The captured logger and id keep this EndMark paired with the StartMark
                    // above, however late the DELETE completes.
                    globalLogger.EndMark(globalPerformanceLoggerId);
                });
                return task;
            }
        
        }
    }
}
