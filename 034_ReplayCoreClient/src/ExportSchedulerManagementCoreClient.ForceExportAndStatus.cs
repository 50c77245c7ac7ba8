namespace Replay.Core.Client {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Replay.Profiling;
    
    
    public partial class ExportSchedulerManagementCoreClient : WCFClientBase.ClientBase, IExportSchedulerManagementCoreClient {
        
        /// <summary>
        /// Starts storing an agent's export settings and returns at once. In memory the service
        /// method gets agentId and the configuration by position. Over HTTP they go as a PUT to
        /// "{agentId}/pgs" with the configuration as the body.
        /// </summary>
        public System.Threading.Tasks.Task StartSetAgentExportConfiguration(string agentId, Replay.Core.Contracts.Export.AgentExportConfiguration exportConfiguration) {
            System.UriTemplate baseUri_3 = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection parameters_3 = new NameValueCollection();
            // Only the URI binding gets the encoded agentId. The in-memory argument list below
            // keeps the raw value, so the two paths can receive different strings for the same
            // input.
            parameters_3.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            // The in-memory call matches arguments by position, so this order must follow the
            // service method's parameter order: agentId first, then the configuration.
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(exportConfiguration);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                // The mark id is a fresh Guid only when the current logger is the real
                // implementation, so overlapping calls open distinct marks. Any other logger gets
                // the empty string for every call, because its marks are not told apart.
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                System.Threading.Tasks.Task result_4 = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentExportConfiguration", parameters);
                // EndMark is hung on as a continuation so the mark closes once the task ends,
                // whether it completed, faulted or was cancelled. The original task is returned,
                // not the continuation. Callers see the service call's own result and exceptions,
                // and nothing waits for the continuation itself.
                result_4.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result_4;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                // BindByName fills {agentId} from parameters_3 relative to this.Uri. The
                // collection key must match the template variable name exactly, or binding fails.
                System.Threading.Tasks.Task result_5 = this.StartExecuteServiceCall(baseUri_3.BindByName(this.Uri, parameters_3), exportConfiguration, "PUT");
                result_5.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result_5;
            }
        }
        
        /// <summary>
        /// Blocking delete of an agent's export settings. It uses the same "{agentId}/pgs" route as
        /// the set call, told apart only by the DELETE verb.
        /// </summary>
        public void DeleteAgentExportConfiguration(string agentId) {
            System.UriTemplate baseUri_16 = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection parameters_16 = new NameValueCollection();
            parameters_16.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_24 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_24, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "DeleteAgentExportConfiguration", parameters);
                // The mark is closed only after the call returns. If the call throws, this line is
                // not reached and the mark stays open.
                logger.EndMark(id_24);
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_25 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_25, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                this.ExecuteServiceCall(baseUri_16.BindByName(this.Uri, parameters_16), "DELETE");
                logger.EndMark(id_25);
            }
        }
        
        /// <summary>
        /// Task form of the delete. The mark closes when the task ends rather than when this method
        /// returns.
        /// </summary>
        public System.Threading.Tasks.Task StartDeleteAgentExportConfiguration(string agentId) {
            System.UriTemplate baseUri_17 = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection parameters_17 = new NameValueCollection();
            parameters_17.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_26 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_26, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                System.Threading.Tasks.Task result_22 = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "DeleteAgentExportConfiguration", parameters);
                result_22.ContinueWith(delegate (Task t) { logger.EndMark(id_26); });
                return result_22;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_27 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_27, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                System.Threading.Tasks.Task result_23 = this.StartExecuteServiceCall(baseUri_17.BindByName(this.Uri, parameters_17), "DELETE");
                result_23.ContinueWith(delegate (Task t) { logger.EndMark(id_27); });
                return result_23;
            }
        }
        
        /// <summary>
        /// Blocking request to start an export for one agent right away. It returns the Guid the
        /// service gives back for the started export.
        /// </summary>
        public System.Guid ForceExport(string agentId, Replay.Core.Contracts.Export.ForceExportRequest request) {
            System.UriTemplate baseUri_19 = new System.UriTemplate("{agentId}/export");
            NameValueCollection parameters_18 = new NameValueCollection();
            parameters_18.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_28 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_28, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                System.Guid result_30 = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExport", parameters);
                logger.EndMark(id_28);
                return result_30;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_29 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_29, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                // The request is sent as the POST body, and the Guid is read from the response.
                // Both generic arguments must match the contract types, or the body and reply are
                // serialized as the wrong types.
                System.Guid result_31 = this.ExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.ForceExportRequest>(baseUri_19.BindByName(this.Uri, parameters_18), request, "POST");
                logger.EndMark(id_29);
                return result_31;
            }
        }
        
        /// <summary>
        /// Task form of ForceExport. The Guid is available from the task result once the call
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartForceExport(string agentId, Replay.Core.Contracts.Export.ForceExportRequest request) {
            System.UriTemplate baseUri_20 = new System.UriTemplate("{agentId}/export");
            NameValueCollection parameters_19 = new NameValueCollection();
            parameters_19.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_30 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_30, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                System.Threading.Tasks.Task<System.Guid> result_32 = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExport", parameters);
                // The continuation is typed on Task<Guid> only so it can attach to the typed task.
                // It ignores the result and only closes the mark.
                result_32.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id_30); });
                return result_32;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_31 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_31, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                System.Threading.Tasks.Task<System.Guid> result_33 = this.StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.ForceExportRequest>(baseUri_20.BindByName(this.Uri, parameters_19), request, "POST");
                result_33.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id_31); });
                return result_33;
            }
        }
        
        /// <summary>
        /// Starts an export described entirely by the request, with no agent in the route.
        /// parameters_20 stays empty because "cloudexport" has no template variables, but
        /// BindByName still needs a collection.
        /// </summary>
        public System.Guid ForceExportFromCloud(Replay.Core.Contracts.Export.CloudExportJobRequest request) {
            System.UriTemplate baseUri_21 = new System.UriTemplate("cloudexport");
            NameValueCollection parameters_20 = new NameValueCollection();
            List<object> parameters = new List<object>();
            // The request is the only positional argument, so the service method must take exactly
            // one parameter.
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_32 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_32, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Guid result_34 = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportFromCloud", parameters);
                logger.EndMark(id_32);
                return result_34;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_33 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_33, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Guid result_35 = this.ExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.CloudExportJobRequest>(baseUri_21.BindByName(this.Uri, parameters_20), request, "POST");
                logger.EndMark(id_33);
                return result_35;
            }
        }
        
        /// <summary>
        /// Task form of ForceExportFromCloud. It uses the same empty binding and the same single
        /// argument.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartForceExportFromCloud(Replay.Core.Contracts.Export.CloudExportJobRequest request) {
            System.UriTemplate baseUri_22 = new System.UriTemplate("cloudexport");
            NameValueCollection parameters_21 = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_34 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_34, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Threading.Tasks.Task<System.Guid> result_36 = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportFromCloud", parameters);
                result_36.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id_34); });
                return result_36;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_35 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_35, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Threading.Tasks.Task<System.Guid> result_37 = this.StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.CloudExportJobRequest>(baseUri_22.BindByName(this.Uri, parameters_21), request, "POST");
                result_37.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id_35); });
                return result_37;
            }
        }
        
        /// <summary>
        /// Forces exports for every agent in the collection with one POST to
        /// "force/virtualstandbys". No per-agent result comes back, and the call returns nothing.
        /// </summary>
        public void ForceMultipleExports(Replay.Core.Contracts.Agents.AgentIdsCollection agents) {
            System.UriTemplate baseUri_23 = new System.UriTemplate("force/virtualstandbys");
            NameValueCollection parameters_22 = new NameValueCollection();
            List<object> parameters = new List<object>();
            // The whole collection is passed as one argument, not spread into one argument per
            // agent.
            parameters.Add(agents);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_36 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_36, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceMultipleExports", parameters);
                logger.EndMark(id_36);
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_37 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_37, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                this.ExecuteServiceCall(baseUri_23.BindByName(this.Uri, parameters_22), agents, "POST");
                logger.EndMark(id_37);
            }
        }
        
        /// <summary>
        /// Task form of ForceMultipleExports. Completion of the task is the only signal returned to
        /// the caller.
        /// </summary>
        public System.Threading.Tasks.Task StartForceMultipleExports(Replay.Core.Contracts.Agents.AgentIdsCollection agents) {
            System.UriTemplate baseUri_24 = new System.UriTemplate("force/virtualstandbys");
            NameValueCollection parameters_23 = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(agents);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_38 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_38, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                System.Threading.Tasks.Task result_38 = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceMultipleExports", parameters);
                result_38.ContinueWith(delegate (Task t) { logger.EndMark(id_38); });
                return result_38;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_39 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_39, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                System.Threading.Tasks.Task result_39 = this.StartExecuteServiceCall(baseUri_24.BindByName(this.Uri, parameters_23), agents, "POST");
                result_39.ContinueWith(delegate (Task t) { logger.EndMark(id_39); });
                return result_39;
            }
        }
        
        /// <summary>
        /// Reads the export status of every agent in one GET to "agents/all". There are no
        /// arguments, so the in-memory argument list stays empty.
        /// </summary>
        public Replay.Core.Contracts.Export.AgentExportStatusInfoCollection GetAllAgentsExportStatus() {
            System.UriTemplate baseUri_25 = new System.UriTemplate("agents/all");
            NameValueCollection parameters_24 = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_40 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_40, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result_41 = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatus", parameters);
                logger.EndMark(id_40);
                return result_41;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_41 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_41, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result_42 = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(baseUri_25.BindByName(this.Uri, parameters_24), "GET");
                logger.EndMark(id_41);
                return result_42;
            }
        }
        
        /// <summary>
        /// Task form of GetAllAgentsExportStatus. The collection is read from the task result.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> StartGetAllAgentsExportStatus() {
            System.UriTemplate baseUri_26 = new System.UriTemplate("agents/all");
            NameValueCollection parameters_25 = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_42 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_42, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result_43 = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatus", parameters);
                result_43.ContinueWith(delegate (Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> t) { logger.EndMark(id_42); });
                return result_43;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_43 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_43, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result_44 = this.StartExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(baseUri_26.BindByName(this.Uri, parameters_25), "GET");
                result_44.ContinueWith(delegate (Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> t) { logger.EndMark(id_43); });
                return result_44;
            }
        }
        
        /// <summary>
        /// The ETag-aware read has no in-memory branch. It always goes over HTTP, even when
        /// DoInMemoryCalls is set. The caller passes the last known ETag, and the base class wraps
        /// the answer in a CachedResponse.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> CachedGetAllAgentsExportStatus(string knownETag) {
            System.UriTemplate baseUri_27 = new System.UriTemplate("agents/all");
            NameValueCollection parameters_26 = new NameValueCollection();
            List<object> parameters = new List<object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id_44 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            // The mark uses the plain GetAllAgentsExportStatus name. Timings for cached and
            // uncached reads therefore land under the same label.
            logger.StartMark(id_44, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
            // knownETag is handed to the base call together with the verb. How an unchanged
            // resource is reported is left to CachedResponse.
            WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result_45 = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(baseUri_27.BindByName(this.Uri, parameters_26), "GET", knownETag);
            logger.EndMark(id_44);
            return result_45;
        }
        
        /// <summary>
        /// Task form of the cached read. Like the blocking form, it always uses HTTP and records
        /// under the GetAllAgentsExportStatus label.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> StartCachedGetAllAgentsExportStatus(string knownETag) {
            System.UriTemplate baseUri_28 = new System.UriTemplate("agents/all");
            NameValueCollection parameters_27 = new NameValueCollection();
            List<object> parameters = new List<object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id_45 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id_45, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> result_46 = this.StartExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(baseUri_28.BindByName(this.Uri, parameters_27), "GET", knownETag);
            // The continuation type has to match the nested Task<CachedResponse<...>> exactly for
            // ContinueWith to bind to this task.
            result_46.ContinueWith(delegate (Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> t) { logger.EndMark(id_45); });
            return result_46;
        }
        
        /// <summary>
        /// Same status read as GetAllAgentsExportStatus, but against "agents/alladhoc" and the
        /// WithAdHoc service method. It has no task or cached form here.
        /// </summary>
        public Replay.Core.Contracts.Export.AgentExportStatusInfoCollection GetAllAgentsExportStatusWithAdHoc() {
            System.UriTemplate baseUri_29 = new System.UriTemplate("agents/alladhoc");
            NameValueCollection parameters_28 = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_46 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_46, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result_47 = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatusWithAdHoc", parameters);
                logger.EndMark(id_46);
                return result_47;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id_47 = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id_47, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");
                // The route and the in-memory method name must name the same operation, or the two
                // modes return different data.
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result_48 = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(baseUri_29.BindByName(this.Uri, parameters_28), "GET");
                logger.EndMark(id_47);
                return result_48;
            }
        }
    }
}
