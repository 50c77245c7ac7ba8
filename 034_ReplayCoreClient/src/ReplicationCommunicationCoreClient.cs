#pragma warning disable 1591

namespace Replay.Core.Client {
    public partial class ReplicationCommunicationCoreClient : WCFClientBase.ClientBase, IReplicationCommunicationCoreClient {
        
        /// <summary>
        /// Internal, so instances can only be created from inside this assembly. The base address
        /// comes from new Uri(uri, "replicationcomms/"), which follows relative-URI resolution. A
        /// base path ending in api/core/ becomes api/core/replicationcomms/. A base path ending in
        /// api/core, without the trailing slash, loses its last segment and becomes
        /// api/replicationcomms/.
        /// </summary>
        internal ReplicationCommunicationCoreClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new System.Uri(uri, "replicationcomms/")) {
            // DoInMemoryCalls decides, for every non-cached operation, between dispatching to the
            // contract by name and sending an HTTP request. Both flags are stored as the caller
            // passes them.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        /// <summary>
        /// Passes the current Uri, which already includes the replicationcomms/ segment added by
        /// the constructor, to the base-class overload.
        /// </summary>
        public void ResetConnection() {
            this.ResetConnection(this.Uri);
        }
        
        /// <summary>
        /// Returns the target core's identifier from a GET on slave/validate/ with useCredentials
        /// in the query string. Over HTTP the credential string travels encoded through
        /// ParameterEncoder. In memory it is the single positional argument, passed unencoded.
        /// </summary>
        public System.Guid GetCoreId(string useCredentials) {
            System.UriTemplate template = new System.UriTemplate("slave/validate/?useCredentials={useCredentials}");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            templateVariables.Add("useCredentials", WCFClientBase.ParameterEncoder.Encode(useCredentials));
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(useCredentials);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // The tag is computed once and captured, so StartMark and EndMark receive the same
                // value and can be paired up. With a logger that is not the concrete
                // implementation, both marks get an empty tag.
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
                // The @ prefix on the method-name literal does not change its value. The literal
                // must still spell the contract method name exactly, because it is resolved at run
                // time.
                System.Guid returnValue = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"GetCoreId", parameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
                // This is the GET overload with no request body. The response is deserialized as a
                // Guid, and that value is returned after the end mark is written.
                System.Guid returnValue = this.ExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, templateVariables), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Task-returning form of GetCoreId, with identical URI and argument preparation. The
        /// Task&lt;Guid&gt; from the helper is returned as is, so its result or fault reaches the
        /// caller directly.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartGetCoreId(string useCredentials) {
            System.UriTemplate template = new System.UriTemplate("slave/validate/?useCredentials={useCredentials}");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            templateVariables.Add("useCredentials", WCFClientBase.ParameterEncoder.Encode(useCredentials));
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(useCredentials);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
                System.Threading.Tasks.Task<System.Guid> task = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"GetCoreId", parameters);
                // The continuation ignores t. Any fault in the returned task is seen by whoever
                // awaits that task, not by this logging step.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
                System.Threading.Tasks.Task<System.Guid> task = this.StartExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, templateVariables), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Conditional read of the same validate resource. knownETag from an earlier response goes
        /// to the helper, which returns a CachedResponse&lt;Guid&gt; rather than a plain Guid.
        /// There is no in-memory branch, so DoInMemoryCalls is not consulted and the request always
        /// goes over HTTP.
        /// </summary>
        public WCFClientBase.CachedResponse<System.Guid> CachedGetCoreId(string useCredentials, string knownETag) {
            System.UriTemplate template = new System.UriTemplate("slave/validate/?useCredentials={useCredentials}");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            templateVariables.Add("useCredentials", WCFClientBase.ParameterEncoder.Encode(useCredentials));
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(useCredentials);
            
            #region Communication
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
            // The extra string argument selects the ETag-aware overload. What the CachedResponse
            // holds when the resource is unchanged is determined by that helper.
            WCFClientBase.CachedResponse<System.Guid> returnValue = this.ExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, templateVariables), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return returnValue;
            #endregion
            
        }
        
        /// <summary>
        /// Task form of CachedGetCoreId. It is HTTP-only, binds the same encoded useCredentials
        /// query parameter, and passes knownETag through.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedGetCoreId(string useCredentials, string knownETag) {
            System.UriTemplate template = new System.UriTemplate("slave/validate/?useCredentials={useCredentials}");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            templateVariables.Add("useCredentials", WCFClientBase.ParameterEncoder.Encode(useCredentials));
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(useCredentials);
            
            #region Communication
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreId()");
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> task = this.StartExecuteServiceCall<System.Guid>(template.BindByName(this.Uri, templateVariables), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
            #endregion
            
        }
        
        /// <summary>
        /// Lists the master cores reported by the target, using GET on slave/cores/masters. Both
        /// collections stay empty: nothing is substituted into the path, and the in-memory dispatch
        /// passes zero arguments.
        /// </summary>
        public Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand() {
            System.UriTemplate template = new System.UriTemplate("slave/cores/masters");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection returnValue = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"GetRemoteMasterCoresForDemand", parameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection returnValue = this.ExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>(template.BindByName(this.Uri, templateVariables), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Task-returning form of GetRemoteMasterCoresForDemand, with the same parameterless GET
        /// and in-memory dispatch.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> StartGetRemoteMasterCoresForDemand() {
            System.UriTemplate template = new System.UriTemplate("slave/cores/masters");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"GetRemoteMasterCoresForDemand", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>(template.BindByName(this.Uri, templateVariables), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            #endregion
            
        }
        
        /// <summary>
        /// ETag-aware read of slave/cores/masters returning a CachedResponse. Like the other Cached
        /// members, it always uses HTTP whatever DoInMemoryCalls is set to.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> CachedGetRemoteMasterCoresForDemand(string knownETag) {
            System.UriTemplate template = new System.UriTemplate("slave/cores/masters");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            
            #region Communication
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
            WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> returnValue = this.ExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>(template.BindByName(this.Uri, templateVariables), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return returnValue;
            #endregion
            
        }
        
        /// <summary>
        /// Task form of CachedGetRemoteMasterCoresForDemand. The returned task is the helper's own
        /// task, and a continuation writes the end mark once it finishes.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>> StartCachedGetRemoteMasterCoresForDemand(string knownETag) {
            System.UriTemplate template = new System.UriTemplate("slave/cores/masters");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            
            #region Communication
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteMasterCoresForDemand()");
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>(template.BindByName(this.Uri, templateVariables), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
            #endregion
            
        }
        
        /// <summary>
        /// POSTs a ReplicationPairingRequest to slave/pairing/request and returns the
        /// RemoteCoreSummaryInfo the service answers with. In memory the request object is the only
        /// argument dispatched to RequestPairing.
        /// </summary>
        public Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo RequestPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest request) {
            System.UriTemplate template = new System.UriTemplate("slave/pairing/request");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.RequestPairing()");
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo returnValue = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"RequestPairing", parameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.RequestPairing()");
                // The response type comes first and the body type second in the generic arguments.
                // The request object is serialized as the body, and the answer is read back as
                // RemoteCoreSummaryInfo.
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo returnValue = this.ExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo, Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest>(template.BindByName(this.Uri, templateVariables), request, "POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Task-returning form of RequestPairing, with the same POST target, body and result type.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartRequestPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest request) {
            System.UriTemplate template = new System.UriTemplate("slave/pairing/request");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(request);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.RequestPairing()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"RequestPairing", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.RequestPairing()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo, Replay.Core.Contracts.Replication.Pairing.ReplicationPairingRequest>(template.BindByName(this.Uri, templateVariables), request, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            #endregion
            
        }
        
        /// <summary>
        /// POSTs an AddAgentsRequest to slave/agents/request. No response body is read. Each branch
        /// ends with an explicit return once the end mark is written.
        /// </summary>
        public void AddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest) {
            System.UriTemplate template = new System.UriTemplate("slave/agents/request");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(addAgentsRequest);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByRequest()");
                // The non-generic in-memory overload is used because this operation has no result
                // to hand back.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", @"AddAgentsByRequest", parameters);
                performanceLogger.EndMark(tag);
                return;
                
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByRequest()");
                // A single generic argument means the helper only serializes the body and reads
                // nothing back.
                this.ExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest>(template.BindByName(this.Uri, templateVariables), addAgentsRequest, "POST");
                performanceLogger.EndMark(tag);
                return;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Task-returning form of AddAgentsByRequest. It returns a plain Task that completes when
        /// the POST or in-memory dispatch does.
        /// </summary>
        public System.Threading.Tasks.Task StartAddAgentsByRequest(Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest) {
            System.UriTemplate template = new System.UriTemplate("slave/agents/request");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(addAgentsRequest);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByRequest()");
                System.Threading.Tasks.Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", @"AddAgentsByRequest", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByRequest()");
                System.Threading.Tasks.Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest>(template.BindByName(this.Uri, templateVariables), addAgentsRequest, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Same shape as RequestPairing, but POSTs a ReplicationPairingDemand to
        /// slave/pairing/demand and dispatches DemandPairing in memory. Both methods return
        /// RemoteCoreSummaryInfo.
        /// </summary>
        public Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo DemandPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand demand) {
            System.UriTemplate template = new System.UriTemplate("slave/pairing/demand");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(demand);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DemandPairing()");
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo returnValue = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"DemandPairing", parameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DemandPairing()");
                Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo returnValue = this.ExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo, Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand>(template.BindByName(this.Uri, templateVariables), demand, "POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Task-returning form of DemandPairing. The demand is the body over HTTP and the only
        /// positional argument in memory.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartDemandPairing(Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand demand) {
            System.UriTemplate template = new System.UriTemplate("slave/pairing/demand");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(demand);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DemandPairing()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", @"DemandPairing", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DemandPairing()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo, Replay.Core.Contracts.Replication.Pairing.ReplicationPairingDemand>(template.BindByName(this.Uri, templateVariables), demand, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            #endregion
            
        }
        
        /// <summary>
        /// Blocking counterpart of StartAddAgentsByDemand. Both target slave/agents/demand with
        /// POST, and both dispatch the AddAgentsByDemand contract method when in-memory calls are
        /// on.
        /// </summary>
        public void AddAgentsByDemand(Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand) {
            System.UriTemplate template = new System.UriTemplate("slave/agents/demand");
            System.Collections.Specialized.NameValueCollection templateVariables = new System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
            parameters.Add(addAgentsDemand);
            
            #region Communication
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByDemand()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", @"AddAgentsByDemand", parameters);
                performanceLogger.EndMark(tag);
                return;
                
            }
            else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByDemand()");
                // The demand is the request body, and no response is read. The end mark is written
                // only after the request returns.
                this.ExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand>(template.BindByName(this.Uri, templateVariables), addAgentsDemand, "POST");
                performanceLogger.EndMark(tag);
                return;
            }
            #endregion
            
        }
    }
}
#pragma warning restore 1591
