/*
 * Client-side calls for managing export scheduling, each sent either straight to the
 * IExportSchedulerManagement contract in process or as an HTTP request on a route under this.Uri.
 * Most methods pick the transport per call through DoInMemoryCalls. All of them follow one shape:
 * build a UriTemplate and a NameValueCollection of encoded route values for HTTP, build a
 * List<object> of raw arguments for the in-memory call, open a WebPerformanceLogger mark, run the
 * call and close the mark. Synchronous methods close the mark after the call returns, while
 * Start-prefixed methods return the call's Task and close the mark in a continuation. The two
 * Cached methods always use HTTP, pass a caller-supplied ETag and get back a CachedResponse
 * wrapper.
 */
namespace Replay.Core.Client {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Replay.Profiling;
    
    
    public partial class ExportSchedulerManagementCoreClient : WCFClientBase.ClientBase, IExportSchedulerManagementCoreClient {
        
        /// <summary>
        /// Asynchronously stores one agent's export configuration. In memory, the raw agentId and
        /// configuration go to the contract's SetAgentExportConfiguration by name. Over HTTP, the
        /// configuration is the PUT body and only agentId travels in the route, so agentId "a1"
        /// binds to a1/pgs under this.Uri.
        /// </summary>
        public System.Threading.Tasks.Task StartSetAgentExportConfiguration(string agentId, Replay.Core.Contracts.Export.AgentExportConfiguration exportConfiguration) {
            System.UriTemplate uriTemplate = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection uriParameters = new NameValueCollection();
            // The route value passes through ParameterEncoder before binding, but the parameters
            // list below keeps the unencoded agentId, so the two transports receive different
            // forms of the same id.
            uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            // Positional argument list for the in-memory dispatch, holding agentId and then
            // exportConfiguration in that order; the HTTP branch does not read it.
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(exportConfiguration);
            // DoInMemoryCalls selects the transport, and both branches open a mark with the same
            // label, so timings line up whichever path runs.
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                // A fresh GUID id is made only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets string.Empty for both
                // StartMark and EndMark.
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                // The mark label is the full contract interface name plus the method name. It is
                // the same string the HTTP branch uses.
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                System.Threading.Tasks.Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentExportConfiguration", parameters);
                // The continuation has no TaskContinuationOptions, so it runs when the task
                // finishes in any state, including faulted or cancelled. The method returns the
                // original task rather than the continuation, so callers see the call's own
                // outcome.
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                // BindByName fills {agentId} from uriParameters relative to this.Uri. The
                // collection key must match the template variable name exactly, or binding fails.
                System.Threading.Tasks.Task result = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParameters), exportConfiguration, "PUT");
                // The closure captures the logger and id from this branch, so EndMark closes the
                // same mark that StartMark opened above.
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// Synchronously removes one agent's export configuration with a DELETE to {agentId}/pgs
        /// and no request body. It shares its route with the PUT in
        /// StartSetAgentExportConfiguration and differs only by verb.
        /// </summary>
        public void DeleteAgentExportConfiguration(string agentId) {
            System.UriTemplate uriTemplate = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            // The agentId is the only in-memory argument, added raw and not encoded.
            parameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                // The void overload is used here because the contract method returns nothing, and
                // the mark closes as soon as the call returns.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "DeleteAgentExportConfiguration", parameters);
                logger.EndMark(id);
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                // Two-argument overload taking the bound URI and the verb, with no body.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParameters), "DELETE");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Task-returning form of DeleteAgentExportConfiguration. Route, verb and argument list are
        /// the same, and only the closing of the mark moves into a continuation.
        /// </summary>
        public System.Threading.Tasks.Task StartDeleteAgentExportConfiguration(string agentId) {
            System.UriTemplate uriTemplate = new System.UriTemplate("{agentId}/pgs");
            NameValueCollection uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                System.Threading.Tasks.Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "DeleteAgentExportConfiguration", parameters);
                // EndMark runs once the delete task completes, whether it succeeded or not. The
                // returned task is the call itself, not this continuation.
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.DeleteAgentExportConfiguration()");
                // Same DELETE as the synchronous form, started without waiting.
                System.Threading.Tasks.Task result = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParameters), "DELETE");
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// Asks for an immediate export of one agent and returns the Guid the service answers with.
        /// Over HTTP the request object is POSTed to {agentId}/export. In memory, agentId and
        /// request are passed positionally in that order.
        /// </summary>
        public System.Guid ForceExport(string agentId, Replay.Core.Contracts.Export.ForceExportRequest request) {
            System.UriTemplate uriTemplate = new System.UriTemplate("{agentId}/export");
            NameValueCollection uriParameters = new NameValueCollection();
            // Only the route needs the encoded id; the request body carries no route values.
            uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                // The generic argument gives the expected return type of the contract method, here
                // Guid.
                System.Guid result = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExport", parameters);
                logger.EndMark(id);
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                // The two type arguments are the response type and the body type: a Guid comes
                // back and a ForceExportRequest is sent.
                System.Guid result = this.ExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.ForceExportRequest>(uriTemplate.BindByName(this.Uri, uriParameters), request, "POST");
                logger.EndMark(id);
                return result;
            }
        }
        
        /// <summary>
        /// Task&lt;Guid&gt; form of ForceExport, with the same route, verb, body and argument
        /// order.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartForceExport(string agentId, Replay.Core.Contracts.Export.ForceExportRequest request) {
            System.UriTemplate uriTemplate = new System.UriTemplate("{agentId}/export");
            NameValueCollection uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                System.Threading.Tasks.Task<System.Guid> result = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExport", parameters);
                // The continuation only closes the mark and never reads t.Result, so a faulted
                // call still ends the mark without rethrowing. Callers get the Guid or the fault
                // from the returned task.
                result.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExport()");
                // Same POST as the synchronous form, returning the pending Guid task.
                System.Threading.Tasks.Task<System.Guid> result = this.StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.ForceExportRequest>(uriTemplate.BindByName(this.Uri, uriParameters), request, "POST");
                result.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// Starts an export described entirely by the request, with no agent in the route.
        /// uriParameters stays empty because "cloudexport" has no template variables, but
        /// BindByName still needs a collection.
        /// </summary>
        public System.Guid ForceExportFromCloud(Replay.Core.Contracts.Export.CloudExportJobRequest request) {
            System.UriTemplate uriTemplate = new System.UriTemplate("cloudexport");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            // The request is the only argument for both transports: the in-memory list holds it
            // alone, and the HTTP branch POSTs it as the body.
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                // The in-memory call resolves the contract method by the name ForceExportFromCloud
                // and returns its Guid.
                System.Guid result = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportFromCloud", parameters);
                logger.EndMark(id);
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                // Response type Guid, body type CloudExportJobRequest. The bound URI is simply
                // cloudexport resolved under this.Uri.
                System.Guid result = this.ExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.CloudExportJobRequest>(uriTemplate.BindByName(this.Uri, uriParameters), request, "POST");
                logger.EndMark(id);
                return result;
            }
        }
        
        /// <summary>
        /// Task&lt;Guid&gt; form of ForceExportFromCloud, with the same route and body as the
        /// synchronous method.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartForceExportFromCloud(Replay.Core.Contracts.Export.CloudExportJobRequest request) {
            System.UriTemplate uriTemplate = new System.UriTemplate("cloudexport");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(request);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Threading.Tasks.Task<System.Guid> result = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportFromCloud", parameters);
                // Closes the mark after completion in any state; the caller awaits the returned
                // call task, not this continuation.
                result.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportFromCloud()");
                System.Threading.Tasks.Task<System.Guid> result = this.StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.Export.CloudExportJobRequest>(uriTemplate.BindByName(this.Uri, uriParameters), request, "POST");
                result.ContinueWith(delegate (Task<System.Guid> t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// Triggers exports for several agents in one call. The AgentIdsCollection is POSTed as the
        /// body to force/virtualstandbys, or passed as the single in-memory argument. Nothing is
        /// returned, so this method gives the caller no per-agent outcome.
        /// </summary>
        public void ForceMultipleExports(Replay.Core.Contracts.Agents.AgentIdsCollection agents) {
            System.UriTemplate uriTemplate = new System.UriTemplate("force/virtualstandbys");
            // The route has no variables, so this collection stays empty and is passed only
            // because BindByName requires one.
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(agents);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                // Void in-memory overload, since the contract method returns no value.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceMultipleExports", parameters);
                logger.EndMark(id);
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                // Non-generic three-argument overload taking URI, body and verb, with no typed
                // response read back.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParameters), agents, "POST");
                logger.EndMark(id);
            }
        }
        
        /// <summary>
        /// Task form of ForceMultipleExports, posting the same collection to the same route.
        /// </summary>
        public System.Threading.Tasks.Task StartForceMultipleExports(Replay.Core.Contracts.Agents.AgentIdsCollection agents) {
            System.UriTemplate uriTemplate = new System.UriTemplate("force/virtualstandbys");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(agents);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                System.Threading.Tasks.Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceMultipleExports", parameters);
                // Ends the mark once the POST completes, whatever its final state.
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceMultipleExports()");
                System.Threading.Tasks.Task result = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParameters), agents, "POST");
                result.ContinueWith(delegate (Task t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// Reads the export status of all agents with a GET to agents/all. The contract method
        /// takes no arguments, so the parameters list stays empty and the in-memory call receives
        /// it as such.
        /// </summary>
        public Replay.Core.Contracts.Export.AgentExportStatusInfoCollection GetAllAgentsExportStatus() {
            System.UriTemplate uriTemplate = new System.UriTemplate("agents/all");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                // The generic argument names the collection type the in-memory result is returned
                // as.
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatus", parameters);
                logger.EndMark(id);
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                // GET with no body. The generic argument is the collection type the response is
                // read into.
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, uriParameters), "GET");
                logger.EndMark(id);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of GetAllAgentsExportStatus, with the same route and the same empty argument
        /// list.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> StartGetAllAgentsExportStatus() {
            System.UriTemplate uriTemplate = new System.UriTemplate("agents/all");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatus", parameters);
                // The continuation's parameter type matches the generic task, but its result is
                // not read, so only the mark is closed here.
                result.ContinueWith(delegate (Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> t) { logger.EndMark(id); });
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
                System.Threading.Tasks.Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result = this.StartExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, uriParameters), "GET");
                result.ContinueWith(delegate (Task<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> t) { logger.EndMark(id); });
                return result;
            }
        }
        
        /// <summary>
        /// ETag-aware read of the same agents/all status. DoInMemoryCalls is not checked here, so
        /// this always takes the HTTP path. The mark reuses the GetAllAgentsExportStatus() label,
        /// so cached and plain reads are timed under one name.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> CachedGetAllAgentsExportStatus(string knownETag) {
            System.UriTemplate uriTemplate = new System.UriTemplate("agents/all");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
            // Passing knownETag as the third argument selects the ExecuteServiceCall overload that
            // returns a CachedResponse instead of the bare collection.
            WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection> result = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, uriParameters), "GET", knownETag);
            logger.EndMark(id);
            return result;
        }
        
        /// <summary>
        /// Task form of CachedGetAllAgentsExportStatus. It also always uses HTTP and forwards
        /// knownETag unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> StartCachedGetAllAgentsExportStatus(string knownETag) {
            System.UriTemplate uriTemplate = new System.UriTemplate("agents/all");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatus()");
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> result = this.StartExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, uriParameters), "GET", knownETag);
            // The continuation closes the mark when the cached GET finishes in any state, and
            // callers read the CachedResponse from the returned task.
            result.ContinueWith(delegate (Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>> t) { logger.EndMark(id); });
            return result;
        }
        
        /// <summary>
        /// Same kind of read as GetAllAgentsExportStatus, but against agents/alladhoc and the
        /// contract method GetAllAgentsExportStatusWithAdHoc, returning the same collection type.
        /// Like the plain read, it takes no arguments and sends no body.
        /// </summary>
        public Replay.Core.Contracts.Export.AgentExportStatusInfoCollection GetAllAgentsExportStatusWithAdHoc() {
            System.UriTemplate uriTemplate = new System.UriTemplate("agents/alladhoc");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");
                // The in-memory call is dispatched by the method name
                // GetAllAgentsExportStatusWithAdHoc, which must match the HTTP branch's intent of
                // reading agents/alladhoc.
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatusWithAdHoc", parameters);
                logger.EndMark(id);
                return result;
            }
            else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");
                // Plain GET without an ETag, so the bare collection is returned rather than a
                // CachedResponse.
                Replay.Core.Contracts.Export.AgentExportStatusInfoCollection result = this.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, uriParameters), "GET");
                logger.EndMark(id);
                return result;
            }
        }
    }
}
