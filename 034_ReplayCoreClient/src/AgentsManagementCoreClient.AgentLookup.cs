/*
 * Implements the agent-lookup and agent-adding operations of the client for the agents management
 * contract, each in up to four shapes: a blocking call, a task-returning Start call, and, for
 * lookups, a Cached call and its Start form that carry an ETag the caller already holds. Every
 * method follows one sequence. It fills a URI template with encoded arguments for the HTTP route,
 * collects the raw arguments for the in-process route, opens a profiling mark on the current
 * WebPerformanceLogger, dispatches the call, and then closes the mark. In the non-cached methods,
 * the DoInMemoryCalls flag chooses between invoking the contract in memory by interface and
 * operation name, and sending a GET or POST to a path relative to Uri. The Cached methods skip
 * that choice and take the HTTP route every time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.Agents;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Client for web service <c>Replay.Core.Contracts.Agents.IAgentsManagement</c>.
    /// </summary>
    public partial class AgentsManagementCoreClient : WCFClientBase.ClientBase, IAgentsManagementCoreClient
    {
        #region operations
        /// <param name="addProtectedAgentsRequest"> (see <see cref="AgentsManagementCoreClient.AddAgents"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.AddAgents"/>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AddAgentsResponse> StartAddAgents(Replay.Core.Contracts.Agents.AddProtectedAgentsRequest addProtectedAgentsRequest)
        {
            // Adding agents targets the fixed relative path newagents, which has no placeholders.
            // The bindings collection therefore stays empty, and the whole request object travels
            // as the POST body rather than in the path.
            UriTemplate uriTemplate = new UriTemplate("newagents");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
			// The in-process route receives the request object itself as its only argument. URI
			// encoding applies only to values bound into the HTTP path.
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(addProtectedAgentsRequest);
            
            // DoInMemoryCalls is checked on each call, so the same client instance can switch
            // routes between calls. Both branches open and close a mark with the same category and
            // label.
            if (DoInMemoryCalls)
            {
                // The logger is read once into a local. The continuation below closes the mark on
                // the same instance that opened it, even if Current returns something else by the
                // time the task finishes.
                var wpl = WebPerformanceLogger.Current;
                // A fresh Guid string identifies the mark only when the logger is of type
                // WebPerformanceLoggerImplementation. For any other logger, String.Empty is passed
                // as the id to both StartMark and EndMark.
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The label names the contract operation, AddAgents, not this Start method.
                // Profiling output is therefore keyed by the service operation.
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgents()");
                // The in-process target is chosen by the contract's full interface name and the
                // operation name as strings. Renaming the contract or operation means updating
                // these literals by hand, because nothing here ties them to the interface at
                // compile time.
                var taskResult = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AddAgentsResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", 
                                                                               "AddAgents", 
                                                                               inMemoryCallParameters);                                                                         
                     // ContinueWith is given no options, so EndMark runs when the task completes
                     // in any state: success, fault or cancellation. The original task, not the
                     // continuation, is returned. Callers therefore see the service result or
                     // exception directly, and the mark may close slightly after they resume.
                     taskResult.ContinueWith(t => wpl.EndMark(markId));
                     return taskResult;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgents()");
                // The two type arguments name the response type and the body type. The request
                // object is serialized as the body of a POST to Uri combined with the empty-bound
                // template.
                var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AddAgentsResponse, Replay.Core.Contracts.Agents.AddProtectedAgentsRequest>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                             addProtectedAgentsRequest, 
                                                                                             "POST");
                                                                                             
                taskResult.ContinueWith(t => wpl.EndMark(markId));
                return taskResult;
            }
        }
        /// <summary>
        /// Blocking lookup of one agent's info by id. The mark is opened before the chosen route
        /// runs and closed after the result comes back, so it spans the whole call.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfo GetAgentInfo(string agentId)
        {
            // The {agentId} placeholder is the first path segment. The encoded id fills it, giving
            // a relative path of the form <encoded id>/info under Uri.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            // BindByName matches placeholders by name, so the key here must equal the name in the
            // template. The path gets the encoded id, while the in-memory list below keeps the raw
            // one.
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The blocking, Start and both Cached forms of this lookup all log under the label
                // GetAgentInfo(). The profiler cannot tell them apart by label.
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
                // The synchronous in-memory helper returns the AgentInfo itself. The mark is
                // closed only after the in-process call has finished.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentInfo", inMemoryCallParameters);
                wpl.EndMark(markId);
                return result;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
            	// A GET carries no body, so the id reaches the service only through the bound
            	// path.
            	var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET");
            wpl.EndMark(markId);
            return result;
            }
        }
 		/// <param name="agentId"> (see <see cref="AgentsManagementCoreClient.GetAgentInfo"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.GetAgentInfo"/>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentInfo> StartGetAgentInfo(string agentId)
        {
            // Task-returning form of GetAgentInfo with the same path, bindings and arguments. It
            // returns at once; the mark is opened now and closed later by a continuation.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
                var taskResult = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", 
                                                                               "GetAgentInfo", 
                                                                               inMemoryCallParameters);                                                                         
                     // The continuation is neither awaited nor returned, so EndMark runs on the
                     // scheduler ContinueWith picks by default. It runs independently of whatever
                     // the caller does with the returned task.
                     taskResult.ContinueWith(t => wpl.EndMark(markId));
                     return taskResult;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
                // Only the verb follows the URI here. Unlike StartAddAgents, there is no request
                // body and so no second type argument.
                var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                             "GET");
                                                                                             
                taskResult.ContinueWith(t => wpl.EndMark(markId));
                return taskResult;
            }
        }
        /// <summary>
        /// Conditional form of GetAgentInfo. It takes the ETag the caller already holds and returns
        /// a CachedResponse wrapper instead of a bare AgentInfo.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfo> CachedGetAgentInfo(string agentId, string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate("{agentId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(agentId);
            
            // This method has no DoInMemoryCalls branch. It reaches the service over HTTP even
            // when the non-cached methods of this client run in process.
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
            // The three-argument overload takes knownETag after the verb and produces the
            // CachedResponse. The mark still uses the GetAgentInfo() label shared with the
            // uncached forms.
            var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET", knownETag);
            wpl.EndMark(markId);
            return result;
        }
 		/// <param name="agentId"> (see <see cref="AgentsManagementCoreClient.CachedGetAgentInfo"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.CachedGetAgentInfo"/>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfo>> StartCachedGetAgentInfo(string agentId, string knownETag)
        {
            // Task-returning form of CachedGetAgentInfo. It uses the same path and ETag, always
            // goes over HTTP, and closes the mark in a continuation.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(agentId);
            
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfo()");
            // The generic argument names only AgentInfo, yet the returned task yields a
            // CachedResponse of AgentInfo. Passing knownETag as the third argument is what selects
            // the cached form of the call.
            var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                        "GET", 
                                                                                        	knownETag);
            taskResult.ContinueWith(t => wpl.EndMark(markId));
            return taskResult;
        }
        /// <summary>
        /// Looks up an agent's info scoped to one repository. The method takes repositoryId first,
        /// but the path puts agentId first.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfo GetAgentInfoByRepository(string repositoryId, string agentId)
        {
            // With repositoryId "repo1" and agentId "agent7", the template fills as <encoded
            // agent7>/<encoded repo1>/info. The order of the two Add calls below has no effect,
            // because binding is by name.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/{repositoryId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            uriTemplateBindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<object> inMemoryCallParameters = new List<object >();
            // The in-memory list follows the method's parameter order, repositoryId then agentId,
            // not the order in the path.
            inMemoryCallParameters.Add(repositoryId);
            inMemoryCallParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The label is GetAgentInfoByRepository(), which is distinct from the plain
                // GetAgentInfo() label even though both return AgentInfo.
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentInfoByRepository", inMemoryCallParameters);
                wpl.EndMark(markId);
                return result;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
            	// Over HTTP, both ids travel only in the path. No body is sent with the GET.
            	var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET");
            wpl.EndMark(markId);
            return result;
            }
        }
 		/// <param name="repositoryId"> (see <see cref="AgentsManagementCoreClient.GetAgentInfoByRepository"/>)</param>
 		/// <param name="agentId"> (see <see cref="AgentsManagementCoreClient.GetAgentInfoByRepository"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.GetAgentInfoByRepository"/>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentInfo> StartGetAgentInfoByRepository(string repositoryId, string agentId)
        {
            // Task-returning form of GetAgentInfoByRepository. It has the same two bindings and
            // the same repositoryId-then-agentId argument list for the in-process route.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/{repositoryId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            uriTemplateBindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(repositoryId);
			inMemoryCallParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
                var taskResult = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", 
                                                                               "GetAgentInfoByRepository", 
                                                                               inMemoryCallParameters);                                                                         
                     // As in the other Start methods, EndMark is attached as a side continuation,
                     // and the caller receives the unwrapped service task.
                     taskResult.ContinueWith(t => wpl.EndMark(markId));
                     return taskResult;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
                var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                             "GET");
                                                                                             
                taskResult.ContinueWith(t => wpl.EndMark(markId));
                return taskResult;
            }
        }
        /// <summary>
        /// Conditional, HTTP-only form of the repository-scoped lookup. knownETag is passed through
        /// unchanged to the overload that returns a CachedResponse.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfo> CachedGetAgentInfoByRepository(string repositoryId, string agentId, string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate("{agentId}/{repositoryId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            uriTemplateBindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(repositoryId);
            inMemoryCallParameters.Add(agentId);
            
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
            // This shares the GetAgentInfoByRepository() label with the uncached forms, so cached
            // and uncached timings mix under one label.
            var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET", knownETag);
            wpl.EndMark(markId);
            return result;
        }
 		/// <param name="repositoryId"> (see <see cref="AgentsManagementCoreClient.CachedGetAgentInfoByRepository"/>)</param>
 		/// <param name="agentId"> (see <see cref="AgentsManagementCoreClient.CachedGetAgentInfoByRepository"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.CachedGetAgentInfoByRepository"/>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfo>> StartCachedGetAgentInfoByRepository(string repositoryId, string agentId, string knownETag)
        {
            // Task-returning form of CachedGetAgentInfoByRepository. It builds the same
            // two-segment path and never consults DoInMemoryCalls.
            UriTemplate uriTemplate = new UriTemplate("{agentId}/{repositoryId}/info");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            uriTemplateBindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(repositoryId);
			inMemoryCallParameters.Add(agentId);
            
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfoByRepository()");
            // knownETag is the third argument, after the bound URI and the verb, matching the
            // order used by the blocking cached call.
            var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                        "GET", 
                                                                                        	knownETag);
            taskResult.ContinueWith(t => wpl.EndMark(markId));
            return taskResult;
        }
        /// <summary>
        /// Looks up an agent from one string that the route accepts as either a name or an IP
        /// address. This method does not tell the two apart; it sends the string as supplied.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfo FindAgentByNameOrIpAddress(string nameOrIpAddress)
        {
            // The fixed segment findByName comes before the placeholder. An input of "host1"
            // therefore fills the path as findByName/<encoded host1>.
            UriTemplate uriTemplate = new UriTemplate("findByName/{nameOrIpAddress}");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            // Only the bound path value is encoded. The in-memory call below receives the string
            // exactly as the caller passed it.
            uriTemplateBindings.Add("nameOrIpAddress", ParameterEncoder.Encode(nameOrIpAddress));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(nameOrIpAddress);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The label matches the contract operation name, which is also the string the
                // in-process dispatch uses.
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindAgentByNameOrIpAddress", inMemoryCallParameters);
                wpl.EndMark(markId);
                return result;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
            	// The lookup string reaches the service only as the encoded path segment of this
            	// GET.
            	var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET");
            wpl.EndMark(markId);
            return result;
            }
        }
 		/// <param name="nameOrIpAddress"> (see <see cref="AgentsManagementCoreClient.FindAgentByNameOrIpAddress"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.FindAgentByNameOrIpAddress"/>
        public System.Threading.Tasks.Task<Replay.Core.Contracts.Agents.AgentInfo> StartFindAgentByNameOrIpAddress(string nameOrIpAddress)
        {
            // Task-returning form of FindAgentByNameOrIpAddress, with the same path and the same
            // raw argument for the in-process route.
            UriTemplate uriTemplate = new UriTemplate("findByName/{nameOrIpAddress}");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("nameOrIpAddress", ParameterEncoder.Encode(nameOrIpAddress));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(nameOrIpAddress);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
                var taskResult = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", 
                                                                               "FindAgentByNameOrIpAddress", 
                                                                               inMemoryCallParameters);                                                                         
                     // EndMark is chained to the in-process task, so the mark covers the time
                     // until that task completes, not just until this method returns.
                     taskResult.ContinueWith(t => wpl.EndMark(markId));
                     return taskResult;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
                // Over HTTP, the task is started with the bound findByName path and GET, and no
                // body is sent.
                var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                             "GET");
                                                                                             
                taskResult.ContinueWith(t => wpl.EndMark(markId));
                return taskResult;
            }
        }
        /// <summary>
        /// Conditional, HTTP-only form of the name-or-address lookup. It returns a CachedResponse
        /// built with the caller's knownETag.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfo> CachedFindAgentByNameOrIpAddress(string nameOrIpAddress, string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate("findByName/{nameOrIpAddress}");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("nameOrIpAddress", ParameterEncoder.Encode(nameOrIpAddress));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(nameOrIpAddress);
            
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
            // Only the HTTP route is taken here, and the mark is closed after the blocking cached
            // call returns.
            var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET", knownETag);
            wpl.EndMark(markId);
            return result;
        }
 		/// <param name="nameOrIpAddress"> (see <see cref="AgentsManagementCoreClient.CachedFindAgentByNameOrIpAddress"/>)</param>
        /// <returns>Operation asynchronously returning response value.</returns>
        /// <seealso cref="AgentsManagementCoreClient.CachedFindAgentByNameOrIpAddress"/>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfo>> StartCachedFindAgentByNameOrIpAddress(string nameOrIpAddress, string knownETag)
        {
            // Task-returning form of CachedFindAgentByNameOrIpAddress. It uses the same encoded
            // path segment and ETag, and the mark is closed by a continuation.
            UriTemplate uriTemplate = new UriTemplate("findByName/{nameOrIpAddress}");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("nameOrIpAddress", ParameterEncoder.Encode(nameOrIpAddress));
			List<object> inMemoryCallParameters = new List<object >();
			inMemoryCallParameters.Add(nameOrIpAddress);
            
            var wpl = WebPerformanceLogger.Current;
            string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentByNameOrIpAddress()");
            var taskResult = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), 
                                                                                        "GET", 
                                                                                        	knownETag);
            // The continuation closes the mark whatever state the task ends in. The task handed
            // back is the original one, so its result or fault reaches the caller unchanged.
            taskResult.ContinueWith(t => wpl.EndMark(markId));
            return taskResult;
        }
        /// <summary>
        /// Looks up an agent by id under a fixed find segment. This differs from GetAgentInfo,
        /// whose path starts with the id and ends in info.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfo FindAgentById(string agentId)
        {
            // The id follows find/, so the route is find/<encoded id> relative to Uri.
            UriTemplate uriTemplate = new UriTemplate("find/{agentId}");
            NameValueCollection uriTemplateBindings = new NameValueCollection();
            uriTemplateBindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> inMemoryCallParameters = new List<object >();
            inMemoryCallParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
                // The in-process operation is named FindAgentById, and the mark label above uses
                // the same name.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindAgentById", inMemoryCallParameters);
                wpl.EndMark(markId);
                return result;
            }
            else
            {
                var wpl = WebPerformanceLogger.Current;
                string markId = (wpl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                wpl.StartMark(markId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
            	// The result of the GET is returned as the AgentInfo once the mark has been
            	// closed.
            	var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, uriTemplateBindings), "GET");
            wpl.EndMark(markId);
            return result;
            }
        }
        #endregion
    }
}
