/*
 * Wraps the agent-management service's protected-agent queries (the recovery-points-only agent
 * count, the full protected-agent list, a paged and filtered list, a lookup by agent ids, and
 * summaries) as client methods that each come in blocking, task-returning and, for some,
 * ETag-cached forms. Each method builds a relative route with UriTemplate, fills a
 * NameValueCollection of route values and a positional list of arguments, then takes one of two
 * paths chosen by DoInMemoryCalls. One path dispatches to the in-memory service by contract and
 * method name; the other binds the route against this.Uri and issues an HTTP call with a fixed
 * verb. Every path brackets the call with a StartMark/EndMark pair on the current
 * WebPerformanceLogger, sharing one tag between the two calls.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Specialized;
using Replay.Core.Contracts.Agents;
using WCFClientBase;
using Replay.Profiling;
namespace Replay.Core.Client
{    
	public partial class AgentsManagementCoreClient:ClientBase, IAgentsManagementCoreClient
	{
         
        /// <summary>
        /// Returns a task for the count; the task handed back is the service call itself, so
        /// awaiting it does not wait for the performance mark to close.
        /// </summary>
        public Task<int> StartGetRecoveryPointsOnlyAgentsCount()
        {
            // Relative route segment with no template variables, so the empty argument collection
            // below is enough to bind it.
            String urlToken = "rpOnlyAgentsCount";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            // Stays empty here because the route has no placeholders; BindByName on
            // "rpOnlyAgentsCount" simply appends the segment to this.Uri.
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            // The in-memory dispatch takes its arguments from this list in order; this operation
            // has none, so it is passed empty.
            List<object> parametersToSerializeList = new List<object>();                        

            // The instance flag picks the transport: true routes to the in-memory service by
            // contract and method name, anything else goes over HTTP.
            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is only generated when the logger is the concrete
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag, so tag
                // uniqueness exists only with that implementation.
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The third argument names the contract operation being timed; the same tag must
                // be passed to EndMark later so the logger can pair the two marks.
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsCount()");
                // Dispatch is by the contract's full interface name plus method name strings, so
                // renaming either on the contract side requires updating these literals.
                var result = this.StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetRecoveryPointsOnlyAgentsCount", parametersToSerializeList);
                // The continuation closes the mark whenever the call completes, including on fault
                // or cancellation, since no continuation options are given; the continuation task
                // itself is not returned.
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsCount()");
                // HTTP path: binds the route against this.Uri and issues a GET, returning a task
                // that completes with the deserialized count.
                var result = this.StartExecuteServiceCall<int>(urlTemplate.BindByName(this.Uri, urlArgs), "GET");
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
        }

        /// <summary>
        /// Blocking ETag variant: the caller's known ETag travels with the GET and the result comes
        /// back wrapped in a CachedResponse.
        /// </summary>
        public CachedResponse<int> CachedGetRecoveryPointsOnlyAgentsCount(string knownETag)
        {
            String urlToken = "rpOnlyAgentsCount";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsCount()");
            // This method has no DoInMemoryCalls branch, so it always goes through the HTTP call
            // even when in-memory calls are enabled; the argument list above is not passed
            // anywhere.
            var result = this.ExecuteServiceCall<int>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            webPerformanceLogger.EndMark(webPerformanceTag);
            return result;
        }

        
        /// <summary>
        /// Task-returning form of the ETag-cached count; like the blocking cached form it always
        /// uses the HTTP path.
        /// </summary>
        public Task<CachedResponse<int>> StartCachedGetRecoveryPointsOnlyAgentsCount(string knownETag)
        {
            String urlToken = "rpOnlyAgentsCount";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsCount()");
            var result = this.StartExecuteServiceCall<int>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            // EndMark runs as a continuation on completion, while the returned task is the
            // original call, so callers observe the CachedResponse without waiting on the mark.
            result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
            return result;
        }
        /// <summary>
        /// Blocking fetch of every protected agent from the "protected" route, returned as an
        /// AgentInfoCollection.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfoCollection GetProtectedAgents()
        {
            String urlToken = "protected";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();                        

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
                // Synchronous in-memory dispatch with an empty argument list, because the contract
                // operation takes no parameters.
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgents", parametersToSerializeList);
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }  
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
                // Plain GET on the bound route; EndMark below runs only after this call returns a
                // result.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET");
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }             
        }

        /// <summary>
        /// Task-returning counterpart of GetProtectedAgents; the route, operation name and
        /// transport choice are identical, only the Start-prefixed executors are used.
        /// </summary>
        public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetProtectedAgents()
        {
            String urlToken = "protected";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();                        

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
                var result = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgents", parametersToSerializeList);
                // Closing the mark through ContinueWith keeps timing tied to completion rather
                // than to the moment the task is handed back.
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
                var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET");
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            } 
        }

        /// <summary>
        /// Blocking ETag-cached form of the protected-agent list; it has no in-memory branch, so it
        /// always binds "protected" to this.Uri and sends a GET.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedGetProtectedAgents(string knownETag)
        {
            String urlToken = "protected";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
            var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            webPerformanceLogger.EndMark(webPerformanceTag);
            return result;
        }

        
        /// <summary>
        /// Asynchronous ETag-cached form of the protected-agent list; the task completes with a
        /// CachedResponse built from the GET on "protected".
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedGetProtectedAgents(string knownETag)
        {
            String urlToken = "protected";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgents()");
            var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
            return result;
        }
        /// <summary>
        /// Page size and page number arrive as strings and are placed into the query string, while
        /// the filter object is sent separately as the request body.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfoCollection GetProtectedAgentsByPage(string agentsPerPage, string pageNumber, Replay.Core.Contracts.Agents.AgentInfoFilter filterCriteria)
        {
            // Query placeholders must match the keys added to urlArgs by name; for example
            // agentsPerPage "25" and pageNumber "2", if the encoder leaves digits unchanged, bind
            // to "protected/paged?agentsPerPage=25&pageNumber=2" under this.Uri.
            String urlToken = "protected/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
            // Each value goes through ParameterEncoder.Encode before binding, so whatever that
            // encoder produces is what appears in the URL.
            urlArgs.Add("agentsPerPage", ParameterEncoder.Encode(agentsPerPage));
urlArgs.Add("pageNumber", ParameterEncoder.Encode(pageNumber));            
            List<object> parametersToSerializeList = new List<object>();            
            // Arguments are added in the same order as this method's parameters (page size, page
            // number, filter); reordering them would change what the in-memory call receives in
            // each position.
            parametersToSerializeList.Add(agentsPerPage);
parametersToSerializeList.Add(pageNumber);
parametersToSerializeList.Add(filterCriteria);            

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByPage()");
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsByPage", parametersToSerializeList);
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }  
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByPage()");
                // The HTTP path uses PUT with filterCriteria as the typed request body, while
                // paging stays in the query string; the second generic argument names the body
                // type.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection, Replay.Core.Contracts.Agents.AgentInfoFilter>(urlTemplate.BindByName(this.Uri, urlArgs), filterCriteria, "PUT");
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }             
        }

        /// <summary>
        /// Task-returning form of the paged query; it builds the same route, encoded query values
        /// and positional arguments as the blocking version.
        /// </summary>
        public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetProtectedAgentsByPage(string agentsPerPage, string pageNumber, Replay.Core.Contracts.Agents.AgentInfoFilter filterCriteria)
        {
            String urlToken = "protected/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
            urlArgs.Add("agentsPerPage", ParameterEncoder.Encode(agentsPerPage));
urlArgs.Add("pageNumber", ParameterEncoder.Encode(pageNumber));            
            List<object> parametersToSerializeList = new List<object>();            
            parametersToSerializeList.Add(agentsPerPage);
parametersToSerializeList.Add(pageNumber);
parametersToSerializeList.Add(filterCriteria);            

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByPage()");
                // The in-memory call receives the raw page-size and page-number strings from the
                // argument list, not the encoded forms placed in urlArgs.
                var result = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsByPage", parametersToSerializeList);
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByPage()");
                // Same PUT with the filter as body as the blocking version; the mark is closed
                // when the returned task completes.
                var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection, Replay.Core.Contracts.Agents.AgentInfoFilter>(urlTemplate.BindByName(this.Uri, urlArgs), filterCriteria, "PUT");
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            } 
        }
        /// <summary>
        /// Fetches the protected agents for a given set of ids; the ids travel in the request body,
        /// so the route has no variables.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfoCollection GetProtectedAgentsByIds(Replay.Core.Contracts.Agents.AgentIdsCollection agentIds)
        {
            String urlToken = "protectedByIds";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            
            // The id collection is the only positional argument handed to the in-memory dispatch.
            parametersToSerializeList.Add(agentIds);            

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByIds()");
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsByIds", parametersToSerializeList);
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }  
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByIds()");
                // POST carries the AgentIdsCollection as the body, which keeps the id list out of
                // the URL regardless of its size.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection, Replay.Core.Contracts.Agents.AgentIdsCollection>(urlTemplate.BindByName(this.Uri, urlArgs), agentIds, "POST");
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }             
        }

        /// <summary>
        /// Task-returning form of the by-ids lookup; it uses the same "protectedByIds" route with a
        /// POST body over HTTP, or the same single-argument in-memory dispatch.
        /// </summary>
        public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetProtectedAgentsByIds(Replay.Core.Contracts.Agents.AgentIdsCollection agentIds)
        {
            String urlToken = "protectedByIds";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            
            parametersToSerializeList.Add(agentIds);            

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByIds()");
                var result = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsByIds", parametersToSerializeList);
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsByIds()");
                // The returned task completes with the AgentInfoCollection deserialized from the
                // POST response; EndMark is attached as a side continuation.
                var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection, Replay.Core.Contracts.Agents.AgentIdsCollection>(urlTemplate.BindByName(this.Uri, urlArgs), agentIds, "POST");
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            } 
        }
        /// <summary>
        /// Blocking fetch of summary records for protected agents from "protectedSummaries",
        /// returned as an AgentInfoSummaryCollection rather than full agent info.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfoSummaryCollection GetProtectedAgentsSummaries()
        {
            String urlToken = "protectedSummaries";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();                        

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
                var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsSummaries", parametersToSerializeList);
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }  
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
                // GET on the bound summaries route with no body and no query values.
                var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET");
                webPerformanceLogger.EndMark(webPerformanceTag);
                return result; 
            }             
        }

        /// <summary>
        /// Task-returning summaries fetch; the transport is chosen by the same DoInMemoryCalls test
        /// as in the blocking form.
        /// </summary>
        public Task<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> StartGetProtectedAgentsSummaries()
        {
            String urlToken = "protectedSummaries";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();                        

            if (DoInMemoryCalls == true)
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
                var result = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsSummaries", parametersToSerializeList);
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            }
            else
            {
                var webPerformanceLogger = WebPerformanceLogger.Current;
                string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
                var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET");
                result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
                return result;
            } 
        }

        /// <summary>
        /// Blocking ETag-cached summaries; it always uses the HTTP path, and the known ETag is
        /// forwarded unchanged to ExecuteServiceCall.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> CachedGetProtectedAgentsSummaries(string knownETag)
        {
            String urlToken = "protectedSummaries";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
            // The three-argument overload with the ETag yields a CachedResponse instead of the
            // bare collection returned by the non-cached overload.
            var result = this.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            webPerformanceLogger.EndMark(webPerformanceTag);
            return result;
        }

        
        /// <summary>
        /// Asynchronous ETag-cached summaries; it mirrors the blocking cached form but returns
        /// before the GET completes.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>> StartCachedGetProtectedAgentsSummaries(string knownETag)
        {
            String urlToken = "protectedSummaries";
            UriTemplate urlTemplate = new UriTemplate(urlToken);                        
            NameValueCollection urlArgs = new NameValueCollection();            
                       
            List<object> parametersToSerializeList = new List<object>();            

            var webPerformanceLogger = WebPerformanceLogger.Current;
            string webPerformanceTag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(webPerformanceTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsSummaries()");
            // Start-prefixed executor with the ETag overload; its task is returned directly, and
            // the mark is closed by the continuation below.
            var result = this.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(urlTemplate.BindByName(this.Uri, urlArgs), "GET", knownETag);
            result.ContinueWith(t => webPerformanceLogger.EndMark(webPerformanceTag));
            return result;
        }
	}
}
