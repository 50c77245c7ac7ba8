/*
 * Wraps agent-management operations as client calls that either send an HTTP request to a URI
 * built from a template under this.Uri, or, when DoInMemoryCalls is set, dispatch by contract
 * interface name and method name with an ordered argument list. Every method follows one sequence:
 * bind encoded path values, collect the raw arguments, open a mark on the current
 * WebPerformanceLogger, run the call, then close the mark. Synchronous forms close the mark right
 * after the call returns, while Start forms return the task and close the mark in a continuation.
 * The cached forms forward a caller-supplied ETag, return a CachedResponse and have no in-memory
 * branch. Reads use GET without a body; the other operations use POST, either with identifiers in
 * the path or with a request or descriptor object as the body.
 */
namespace Replay.Core.Client {
    
    
    public partial class AgentsManagementCoreClient : WCFClientBase.ClientBase, Replay.Core.Client.IAgentsManagementCoreClient {
        
        #region AgentsManagementCoreClient Service operation methods.
        /// <summary>
        /// Starts an asynchronous GET of the cached-writers resource for one agent and returns a
        /// task of CachedResponse wrapping GetVssWritersResponse. It never checks DoInMemoryCalls,
        /// so it takes the URI path even when in-memory calls are enabled.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> StartCachedGetCachedWriters(string agentId, string knownETag) {
            // The template is relative, and BindByName later resolves it against this.Uri. For an
            // agentId of a1, the bound path under the base address ends in a1/cachedwriters.
            System.UriTemplate template = new System.UriTemplate("{agentId}/cachedwriters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            // The key must be spelled as the {agentId} variable in the template, because
            // BindByName looks values up by name. The value goes through ParameterEncoder.Encode
            // before it is bound.
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            // A new GUID is generated only when the current logger is a
            // WebPerformanceLoggerImplementation; for any other logger the id is string.Empty. The
            // same id value is then handed to both StartMark and EndMark.
            string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            // The mark is opened before the request starts, so the measured span covers the whole
            // asynchronous call and not just its setup.
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
            // This returns at once with a running task. The knownETag argument is forwarded as the
            // third argument, which selects the overload whose task yields a CachedResponse rather
            // than a bare response.
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> __result = base.StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(__template.BindByName(this.Uri, __templateParameters), "GET", knownETag);
            // ContinueWith with no options runs once the task finishes in any state, so the mark
            // closes on success, fault or cancellation. The continuation task is discarded and the
            // original task is returned, so callers see its result or exception directly and do
            // not wait for EndMark.
            __result.ContinueWith(t => logger.EndMark(id));
            return __result;
        }
        
        /// <summary>
        /// Synchronously fetches the writers excluded for one agent. It dispatches in memory when
        /// DoInMemoryCalls is set and otherwise issues a GET to {agentId}/excludedwriters. Both
        /// paths are timed under the same profiling label.
        /// </summary>
        public Replay.Common.Contracts.Transfer.GetVssWritersResponse GetExcludedWriters(string agentId) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/excludedwriters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            // The encoded value serves only the URI path. The in-memory argument list below
            // receives the raw agentId instead.
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.UriTemplate __template = template;
            // This list is the ordered argument set for in-memory dispatch. It carries values
            // without names, so its order follows the method signature.
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            // Unlike the other methods here, these are declared before the branch and assigned in
            // each arm. The behaviour is the same either way.
            Replay.Profiling.WebPerformanceLogger logger;
            string id;
            // DoInMemoryCalls picks between dispatch by interface and method name and an HTTP
            // request bound from the URI template. The template work above runs in both cases.
            if (this.DoInMemoryCalls) {
                logger = Replay.Profiling.WebPerformanceLogger.Current;
                id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
                // The target is named by two string literals, the full contract interface name and
                // the method name. The compiler does not check these, so a rename on the contract
                // side must be matched here by hand.
                var _result = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetExcludedWriters", __parameters);
                // The mark closes only after ExecuteInMemoryServiceCall has returned its result.
                logger.EndMark(id);
                return _result;
            }
            else {
                logger = Replay.Profiling.WebPerformanceLogger.Current;
                id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
                // A plain GET with no body and no ETag. For an agentId of a1, the bound path under
                // this.Uri ends in a1/excludedwriters.
                Replay.Common.Contracts.Transfer.GetVssWritersResponse __result = base.ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(__template.BindByName(this.Uri, __templateParameters), "GET");
                logger.EndMark(id);
                return __result;
            }
        }
        
        /// <summary>
        /// Asynchronous form of GetExcludedWriters. Both branches hand back the underlying task at
        /// once and close the profiling mark in a continuation instead of after a blocking call.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> StartGetExcludedWriters(string agentId) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/excludedwriters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
                // The in-memory branch also yields a task, so a caller can await either branch the
                // same way without knowing which path was taken.
                System.Threading.Tasks.Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> __result = base.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetExcludedWriters", __parameters);
                // Same continuation pattern as the HTTP branch. The method returns __result, not
                // the continuation, so completion of the mark is not part of what the caller
                // awaits.
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
                // Same URI and verb as the synchronous form. StartCachedGetExcludedWriters adds
                // knownETag to this same request.
                System.Threading.Tasks.Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> __result = base.StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(__template.BindByName(this.Uri, __templateParameters), "GET");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        
        /// <summary>
        /// Synchronous GET of excluded writers that forwards knownETag and returns a
        /// CachedResponse. There is no in-memory branch, so the HTTP call is made even when
        /// DoInMemoryCalls is set.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> CachedGetExcludedWriters(string agentId, string knownETag) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/excludedwriters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            // The label matches the one used by GetExcludedWriters, so profiling output cannot
            // tell cached calls from uncached ones by label.
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
            // This calls the same method name as the uncached form. The extra knownETag argument
            // selects the overload that returns CachedResponse instead of the bare response type.
            WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> __result = base.ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(__template.BindByName(this.Uri, __templateParameters), "GET", knownETag);
            logger.EndMark(id);
            return __result;
        }
        
        /// <summary>
        /// Asynchronous counterpart of CachedGetExcludedWriters, with the same URI and ETag
        /// forwarding and the same HTTP-only path, returning a task of CachedResponse.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> StartCachedGetExcludedWriters(string agentId, string knownETag) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/excludedwriters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetExcludedWriters()");
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> __result = base.StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(__template.BindByName(this.Uri, __templateParameters), "GET", knownETag);
            // The mark closes when the task completes in any state, and the caller receives the
            // original task.
            __result.ContinueWith(t => logger.EndMark(id));
            return __result;
        }
        
        /// <summary>
        /// Points a replicated agent at another repository. It either dispatches in memory with
        /// both identifiers or POSTs to {agentId}/changeRepository/{repositoryId}. Nothing is
        /// returned.
        /// </summary>
        public void SetReplicatedAgentRepository(string agentId, string repositoryId) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/changeRepository/{repositoryId}");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            // There is one named value per template variable, each spelled as inside the braces
            // and encoded before binding.
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            __templateParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            // The raw identifiers are appended agentId first and repositoryId second, matching the
            // method signature.
            __parameters.Add(agentId);
            __parameters.Add(repositoryId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetReplicatedAgentRepository()");
                // This void in-memory call yields no result. The method completes when the
                // dispatch returns.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetReplicatedAgentRepository", __parameters);
                logger.EndMark(id);
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetReplicatedAgentRepository()");
                // A POST without a body: the whole request is carried by the two path values bound
                // into the URI.
                base.ExecuteServiceCall(__template.BindByName(this.Uri, __templateParameters), "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Asynchronous form of SetReplicatedAgentRepository that returns a non-generic task for
        /// either branch, with the profiling mark closed on completion.
        /// </summary>
        public System.Threading.Tasks.Task StartSetReplicatedAgentRepository(string agentId, string repositoryId) {
            System.UriTemplate template = new System.UriTemplate("{agentId}/changeRepository/{repositoryId}");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            __templateParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            __templateParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(agentId);
            __parameters.Add(repositoryId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetReplicatedAgentRepository()");
                // The task from in-memory dispatch is returned as is, after a continuation is
                // attached to close the mark.
                System.Threading.Tasks.Task __result = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetReplicatedAgentRepository", __parameters);
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetReplicatedAgentRepository()");
                // This uses the non-generic StartExecuteServiceCall, since there is neither a body
                // object nor a response type.
                System.Threading.Tasks.Task __result = base.StartExecuteServiceCall(__template.BindByName(this.Uri, __templateParameters), "POST");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        
        /// <summary>
        /// Submits an AddAgentRequest for validation and returns nothing. A caller learns the
        /// outcome only from the call completing or throwing.
        /// </summary>
        public void ValidateAgentCreationParameters(Replay.Core.Contracts.Agents.AddAgentRequest addAgentRequest) {
            System.UriTemplate template = new System.UriTemplate("validateAgentCreationParameters");
            // The template has no variables, so this collection stays empty. BindByName then gives
            // this.Uri with validateAgentCreationParameters appended.
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            // The whole request object is the single in-memory argument.
            __parameters.Add(addAgentRequest);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParameters()");
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentCreationParameters", __parameters);
                logger.EndMark(id);
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParameters()");
                // The type argument matches the body object: addAgentRequest is sent as the POST
                // body, and no response value is kept.
                base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AddAgentRequest>(__template.BindByName(this.Uri, __templateParameters), addAgentRequest, "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Asynchronous form of ValidateAgentCreationParameters. It returns the underlying task so
        /// validation failures surface through that task.
        /// </summary>
        public System.Threading.Tasks.Task StartValidateAgentCreationParameters(Replay.Core.Contracts.Agents.AddAgentRequest addAgentRequest) {
            System.UriTemplate template = new System.UriTemplate("validateAgentCreationParameters");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(addAgentRequest);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParameters()");
                System.Threading.Tasks.Task __result = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentCreationParameters", __parameters);
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParameters()");
                // The request object travels as the POST body, as in the synchronous form, and the
                // mark closes in the continuation.
                System.Threading.Tasks.Task __result = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AddAgentRequest>(__template.BindByName(this.Uri, __templateParameters), addAgentRequest, "POST");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        
        /// <summary>
        /// Same shape as ValidateAgentCreationParameters, but it takes an AgentDescriptor and
        /// targets validateAgentCreationParametersForDeploy. Nothing is returned.
        /// </summary>
        public void ValidateAgentCreationParametersForDeploy(Replay.Core.Contracts.Agents.AgentDescriptor esxServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("validateAgentCreationParametersForDeploy");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            // The descriptor is passed unchanged as the single in-memory argument.
            __parameters.Add(esxServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParametersForDeploy()");
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentCreationParametersForDeploy", __parameters);
                logger.EndMark(id);
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParametersForDeploy()");
                // The descriptor is sent as the POST body to the variable-free path, and no
                // response value is read.
                base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), esxServerHostDescriptor, "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Asynchronous form of ValidateAgentCreationParametersForDeploy with the same body and
        /// path, returning the underlying task.
        /// </summary>
        public System.Threading.Tasks.Task StartValidateAgentCreationParametersForDeploy(Replay.Core.Contracts.Agents.AgentDescriptor esxServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("validateAgentCreationParametersForDeploy");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(esxServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParametersForDeploy()");
                System.Threading.Tasks.Task __result = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentCreationParametersForDeploy", __parameters);
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentCreationParametersForDeploy()");
                System.Threading.Tasks.Task __result = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), esxServerHostDescriptor, "POST");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        
        /// <summary>
        /// Sends an AgentDescriptor to updateAgentCredentialsForEsxServer, or dispatches it in
        /// memory under that method name. Nothing is returned.
        /// </summary>
        public void UpdateAgentCredentialsForEsxServer(Replay.Core.Contracts.Agents.AgentDescriptor esxServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("updateAgentCredentialsForEsxServer");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(esxServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForEsxServer()");
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "UpdateAgentCredentialsForEsxServer", __parameters);
                logger.EndMark(id);
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForEsxServer()");
                // POST with the descriptor as body. The fixed path has no template variables, so
                // the empty parameter collection binds without values.
                base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), esxServerHostDescriptor, "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Asynchronous form of UpdateAgentCredentialsForEsxServer. Both branches return their task
        /// and close the mark in a continuation.
        /// </summary>
        public System.Threading.Tasks.Task StartUpdateAgentCredentialsForEsxServer(Replay.Core.Contracts.Agents.AgentDescriptor esxServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("updateAgentCredentialsForEsxServer");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(esxServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForEsxServer()");
                System.Threading.Tasks.Task __result = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "UpdateAgentCredentialsForEsxServer", __parameters);
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForEsxServer()");
                System.Threading.Tasks.Task __result = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), esxServerHostDescriptor, "POST");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        
        /// <summary>
        /// Hyper-V counterpart of UpdateAgentCredentialsForEsxServer, differing only in path
        /// segment, in-memory method name and profiling label. The two are otherwise alike line for
        /// line, so edits to the shared pattern should be kept in step.
        /// </summary>
        public void UpdateAgentCredentialsForHyperVServer(Replay.Core.Contracts.Agents.AgentDescriptor hyperVServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("updateAgentCredentialsForHyperVServer");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(hyperVServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForHyperVServer()");
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "UpdateAgentCredentialsForHyperVServer", __parameters);
                logger.EndMark(id);
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForHyperVServer()");
                // The descriptor is sent as the POST body to
                // updateAgentCredentialsForHyperVServer, and no response value is read.
                base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), hyperVServerHostDescriptor, "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Asynchronous form of UpdateAgentCredentialsForHyperVServer, returning the underlying
        /// task from either branch.
        /// </summary>
        public System.Threading.Tasks.Task StartUpdateAgentCredentialsForHyperVServer(Replay.Core.Contracts.Agents.AgentDescriptor hyperVServerHostDescriptor) {
            System.UriTemplate template = new System.UriTemplate("updateAgentCredentialsForHyperVServer");
            System.Collections.Specialized.NameValueCollection __templateParameters = new System.Collections.Specialized.NameValueCollection();
            System.UriTemplate __template = template;
            System.Collections.Generic.List<object> __parameters = new System.Collections.Generic.List<object>();
            __parameters.Add(hyperVServerHostDescriptor);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForHyperVServer()");
                System.Threading.Tasks.Task __result = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "UpdateAgentCredentialsForHyperVServer", __parameters);
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = (logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty);
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.UpdateAgentCredentialsForHyperVServer()");
                // The continuation closes the mark once the POST task finishes, whatever its
                // outcome, and the original task is returned to the caller.
                System.Threading.Tasks.Task __result = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentDescriptor>(__template.BindByName(this.Uri, __templateParameters), hyperVServerHostDescriptor, "POST");
                __result.ContinueWith(t => logger.EndMark(id));
                return __result;
            }
        }
        #endregion
    }
}
