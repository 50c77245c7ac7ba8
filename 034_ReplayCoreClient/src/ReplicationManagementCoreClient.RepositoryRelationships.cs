/*
 * Exposes replication-management operations as client methods that run either in process or over
 * HTTP: verifying agent additions on an existing core, forcing replication, reading
 * agent-repository relationships and fetching a remote core summary. Most methods build a relative
 * UriTemplate with an encoded NameValueCollection for HTTP, plus a positional object list for the
 * in-process route. The inherited DoInMemoryCalls flag then picks ExecuteInMemoryServiceCall, by
 * contract interface and method name, or ExecuteServiceCall against the bound URI with a fixed
 * verb. Each call is bracketed by StartMark/EndMark on the current WebPerformanceLogger.
 * Start-prefixed methods return the call's Task, and the Cached pair always use HTTP with a
 * caller-held ETag.
 */
namespace Replay.Core.Client
{
using Replay.Core.Contracts.Replication;
using Replay.Profiling;
using System;
using System.Threading.Tasks;
public partial class ReplicationManagementCoreClient : WCFClientBase.ClientBase, IReplicationManagementCoreClient
{
        /// <summary>
        /// Starts the demand-based verification of adding agents to the core identified by coreId.
        /// The returned task is the call's own task, so awaiting it surfaces the call's completion
        /// or fault, not the timing continuation.
        /// </summary>
        public Task StartVerifyAddAgentsByDemandForExistingCore(string coreId, AddAgentsVerificationByDemand verificationRequest)
        {
            // BindByName below fills the {coreId} template variable from vars. With coreId "c1"
            // and an encoder that leaves it unchanged, the path resolves to the client's base Uri
            // plus cores/slave/c1/agents/demand/verify.
            var uriT = new UriTemplate("cores/slave/{coreId}/agents/demand/verify");
            var vars = new System.Collections.Specialized.NameValueCollection();
            // The key must match the template variable name exactly, because BindByName looks
            // values up by name. The value goes through ParameterEncoder before substitution.
            vars.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            
            // The in-process route receives the raw arguments, not the encoded ones, in
            // declaration order: coreId first, then the request. Keep this order in step with the
            // named contract method.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(coreId);
            inMemoryParameters.Add(verificationRequest);
            // DoInMemoryCalls, inherited from the base client, decides per call whether the
            // service is invoked inside this process or over HTTP. The template and vars built
            // above are used only on the HTTP branch.
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID as its mark
                // identifier; any other logger type receives String.Empty. The same identifier is
                // later handed to EndMark to close this mark.
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The mark label names the contract interface method rather than this client
                // method, so the sync and Start variants of an operation are timed under one
                // label.
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemandForExistingCore()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByDemandForExistingCore", inMemoryParameters);
                // ContinueWith with no options runs after the task finishes in any state, so the
                // mark is closed on success, fault or cancellation. The continuation task itself
                // is not kept.
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                // Because the original task is returned rather than the continuation, the caller
                // may observe completion before EndMark has run.
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemandForExistingCore()");
                // Over HTTP the request object is sent as the body of a POST to the bound URI. The
                // generic argument is the body type, and no response value is read.
                var task = StartExecuteServiceCall<AddAgentsVerificationByDemand>( uriT.BindByName(Uri, vars), verificationRequest, "POST");
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
                
	
        /// <summary>
        /// Synchronous counterpart of StartVerifyAddAgentsByRequestForExistingCore: it blocks until
        /// the in-process or HTTP call returns, using the same template, arguments and POST verb.
        /// </summary>
        public void VerifyAddAgentsByRequestForExistingCore(string coreId, AddAgentsVerificationByRequest verificationRequest)
        {
            // Same shape as the demand route with request in its place; coreId "c1" yields
            // cores/slave/c1/agents/request/verify.
            var uriT = new UriTemplate("cores/slave/{coreId}/agents/request/verify");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(coreId);
            inMemoryParameters.Add(verificationRequest);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequestForExistingCore()");
                // The non-generic in-process call returns nothing. The contract method is
                // identified here only by these two strings, so they must follow any rename of it.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByRequestForExistingCore", inMemoryParameters);
                // No try/finally surrounds the call, so EndMark is reached only when the call
                // returns normally; an exception propagates without closing the mark.
                performanceLogger.EndMark(guid);
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequestForExistingCore()");
                // Blocking HTTP POST of the request body to the bound URI. Any exception from it
                // propagates to the caller before EndMark.
                ExecuteServiceCall<AddAgentsVerificationByRequest>( uriT.BindByName(Uri, vars), verificationRequest, "POST");
                performanceLogger.EndMark(guid);
            }
        }
        
        /// <summary>
        /// Task-returning form of VerifyAddAgentsByRequestForExistingCore. Both branches start the
        /// call, attach the EndMark continuation and hand back the call's own task.
        /// </summary>
        public Task StartVerifyAddAgentsByRequestForExistingCore(string coreId, AddAgentsVerificationByRequest verificationRequest)
        {
            var uriT = new UriTemplate("cores/slave/{coreId}/agents/request/verify");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(coreId);
            inMemoryParameters.Add(verificationRequest);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequestForExistingCore()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByRequestForExistingCore", inMemoryParameters);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequestForExistingCore()");
                // This is the same POST as the synchronous form, but it is started rather than
                // waited on, so the verification outcome is observable only through the returned
                // task.
                var task = StartExecuteServiceCall<AddAgentsVerificationByRequest>( uriT.BindByName(Uri, vars), verificationRequest, "POST");
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
        
        /// <summary>
        /// Asks for replication to be forced as described by forceReplicationRequest. With no route
        /// variable, the request object is the only input on both branches.
        /// </summary>
        public void RequestForceReplication(ForceReplicationRequest forceReplicationRequest)
        {
            // A template with no variables binds against the empty vars collection and simply
            // resolves requestForceReplication relative to the client's base Uri.
            var uriT = new UriTemplate("requestForceReplication");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(forceReplicationRequest);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestForceReplication()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RequestForceReplication", inMemoryParameters);
                performanceLogger.EndMark(guid);
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestForceReplication()");
                // This operation is sent with PUT, unlike the verification calls in this class,
                // which use POST.
                ExecuteServiceCall<ForceReplicationRequest>( uriT.BindByName(Uri, vars), forceReplicationRequest, "PUT");
                performanceLogger.EndMark(guid);
            }
        }
        
        /// <summary>
        /// Asynchronous form of RequestForceReplication with the same PUT route. The returned task
        /// completes when the call does, independently of the EndMark continuation.
        /// </summary>
        public Task StartRequestForceReplication(ForceReplicationRequest forceReplicationRequest)
        {
            var uriT = new UriTemplate("requestForceReplication");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(forceReplicationRequest);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestForceReplication()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RequestForceReplication", inMemoryParameters);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestForceReplication()");
                var task = StartExecuteServiceCall<ForceReplicationRequest>( uriT.BindByName(Uri, vars), forceReplicationRequest, "PUT");
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
        
        /// <summary>
        /// Reads the agent-repository relationships for the slave core slaveCoreId. It returns
        /// either the deserialised HTTP response or whatever the in-process service call yields.
        /// </summary>
        public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships(string slaveCoreId)
        {
            // This route uses the plural cores/slaves and a {slaveCoreId} variable, unlike the
            // singular cores/slave/{coreId} verification routes; slaveCoreId "s1" gives
            // cores/slaves/s1/agentRepositoryRelationships.
            var uriT = new UriTemplate("cores/slaves/{slaveCoreId}/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(slaveCoreId);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                // The generic in-process call yields the result typed as
                // AgentRepositoryRelationshipCollection, which is returned unchanged once the mark
                // closes.
                var result = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentRepositoryRelationships", inMemoryParameters);
                performanceLogger.EndMark(guid);
                return result;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                // A GET carries no body, so this overload takes only the bound URI and the verb,
                // with the result type as its sole generic argument.
                var result = ExecuteServiceCall<AgentRepositoryRelationshipCollection>( uriT.BindByName(Uri, vars), "GET");
                performanceLogger.EndMark(guid);
                return result;
            }
        }
        
        /// <summary>
        /// Async form of GetAgentRepositoryRelationships. The returned task is the call's own, so
        /// its result is the collection itself.
        /// </summary>
        public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationships(string slaveCoreId)
        {
            var uriT = new UriTemplate("cores/slaves/{slaveCoreId}/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(slaveCoreId);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                var task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentRepositoryRelationships", inMemoryParameters);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                // Same GET route as the synchronous form; the continuation below only closes the
                // timing mark and does not touch the result.
                var task = StartExecuteServiceCall<AgentRepositoryRelationshipCollection>( uriT.BindByName(Uri, vars), "GET");
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
        
	/// <summary>
	/// ETag-aware variant of GetAgentRepositoryRelationships that always goes over HTTP regardless
	/// of DoInMemoryCalls. It returns a CachedResponse wrapper instead of the bare collection.
	/// </summary>
	public WCFClientBase.CachedResponse<AgentRepositoryRelationshipCollection> CachedGetAgentRepositoryRelationships(string slaveCoreId, string knownETag)
        {
            var uriT = new UriTemplate("cores/slaves/{slaveCoreId}/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(slaveCoreId);
                // There is no in-process branch here, so this method makes an HTTP request even
                // when the other methods run in process.
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The mark reuses the GetAgentRepositoryRelationships label, so cached and
                // uncached reads are timed under one name.
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                // Passing knownETag to the three-argument GET overload is what separates this call
                // from the plain GET and yields a CachedResponse. How a matching or null ETag is
                // treated is decided inside ExecuteServiceCall.
                var result = ExecuteServiceCall<AgentRepositoryRelationshipCollection>( uriT.BindByName(Uri, vars), "GET", knownETag);
                performanceLogger.EndMark(guid);
                return result;
        }
        
	/// <summary>
	/// Task-returning form of CachedGetAgentRepositoryRelationships, with the same HTTP-only path
	/// and the same ETag argument.
	/// </summary>
	public Task<WCFClientBase.CachedResponse<AgentRepositoryRelationshipCollection>> StartCachedGetAgentRepositoryRelationships(string slaveCoreId, string knownETag)
        {
            var uriT = new UriTemplate("cores/slaves/{slaveCoreId}/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            vars.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(slaveCoreId);
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationships()");
                // Started with the same URI, verb and ETag as the synchronous cached read. The
                // task's result is the CachedResponse wrapper, not the collection.
                var task = StartExecuteServiceCall<AgentRepositoryRelationshipCollection>( uriT.BindByName(Uri, vars), "GET", knownETag);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
        }
        
        /// <summary>
        /// Fetches agent-repository relationships for a slave core described by a
        /// RemoteCoreDescriptor rather than by an id, so the descriptor travels in the request
        /// body.
        /// </summary>
        public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsBySlaveDescriptor(RemoteCoreDescriptor descriptor)
        {
            // The path has no template variable; the slave is identified only by the descriptor
            // sent as the body.
            var uriT = new UriTemplate("cores/slave/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(descriptor);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationshipsBySlaveDescriptor()");
                var result = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentRepositoryRelationshipsBySlaveDescriptor", inMemoryParameters);
                performanceLogger.EndMark(guid);
                return result;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationshipsBySlaveDescriptor()");
                // This overload takes the result type first and the body type second. It sends the
                // descriptor with PUT and reads the collection from the response.
                var result = ExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreDescriptor>( uriT.BindByName(Uri, vars), descriptor, "PUT");
                performanceLogger.EndMark(guid);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous form of GetAgentRepositoryRelationshipsBySlaveDescriptor, with the same PUT
        /// route and descriptor body.
        /// </summary>
        public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsBySlaveDescriptor(RemoteCoreDescriptor descriptor)
        {
            var uriT = new UriTemplate("cores/slave/agentRepositoryRelationships");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(descriptor);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationshipsBySlaveDescriptor()");
                var task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentRepositoryRelationshipsBySlaveDescriptor", inMemoryParameters);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentRepositoryRelationshipsBySlaveDescriptor()");
                var task = StartExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreDescriptor>( uriT.BindByName(Uri, vars), descriptor, "PUT");
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
        
        /// <summary>
        /// Fetches summary information for a remote core from its descriptor, which is the only
        /// input on both branches.
        /// </summary>
        public RemoteCoreSummaryInfo GetRemoteCoreSummaryInfoWithoutPairing(RemoteCoreDescriptor descriptor)
        {
            // Fixed path with no variables, resolved against the base Uri as
            // cores/noPairingSummaryInfo.
            var uriT = new UriTemplate("cores/noPairingSummaryInfo");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(descriptor);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreSummaryInfoWithoutPairing()");
                var result = ExecuteInMemoryServiceCall<RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCoreSummaryInfoWithoutPairing", inMemoryParameters);
                performanceLogger.EndMark(guid);
                return result;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreSummaryInfoWithoutPairing()");
                // Sent as a POST with the descriptor as body, and the response is read as
                // RemoteCoreSummaryInfo. This differs from the descriptor-based relationship read
                // above, which uses PUT.
                var result = ExecuteServiceCall<RemoteCoreSummaryInfo, RemoteCoreDescriptor>( uriT.BindByName(Uri, vars), descriptor, "POST");
                performanceLogger.EndMark(guid);
                return result;
            }
        }
        
        /// <summary>
        /// Async form of GetRemoteCoreSummaryInfoWithoutPairing: the POST is started and its task
        /// returned with the timing continuation attached.
        /// </summary>
        public Task<RemoteCoreSummaryInfo> StartGetRemoteCoreSummaryInfoWithoutPairing(RemoteCoreDescriptor descriptor)
        {
            var uriT = new UriTemplate("cores/noPairingSummaryInfo");
            var vars = new System.Collections.Specialized.NameValueCollection();
            
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(descriptor);
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreSummaryInfoWithoutPairing()");
                var task = StartExecuteInMemoryServiceCall<RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCoreSummaryInfoWithoutPairing", inMemoryParameters);
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var guid = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreSummaryInfoWithoutPairing()");
                var task = StartExecuteServiceCall<RemoteCoreSummaryInfo, RemoteCoreDescriptor>( uriT.BindByName(Uri, vars), descriptor, "POST");
                // As in every Start method here, EndMark runs in the continuation, so the timing
                // mark may close after the caller has already received the summary.
                task.ContinueWith(t => {
                                   performanceLogger.EndMark(guid);
                                   });
                return task;
            }
        }
}
}
