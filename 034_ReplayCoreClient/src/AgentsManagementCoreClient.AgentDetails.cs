/*
 * Builds and sends the agents-management requests for agent summary metadata, operating system and
 * details, one agent at a time or as a range. Each call either goes in-process, by contract
 * interface and operation name, when DoInMemoryCalls is set, or goes over HTTP to a URI made from
 * base.Uri and a route template. Most operations come in a blocking form, a Start form that
 * returns a task, and Cached forms that send a known ETag and return a CachedResponse. The Cached
 * forms have no in-process branch. Every method brackets its call with StartMark and EndMark on
 * the current WebPerformanceLogger.
 */
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.System;
using Replay.Core.Contracts.Agents;
using System;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Core.Client
{
    public  partial class AgentsManagementCoreClient
    {
        /// <summary>
        /// Starts an asynchronous GET on the cachedmetadata summary route and sends knownETag with
        /// it, so the result comes back wrapped in CachedResponse. This method has no
        /// DoInMemoryCalls check, so it goes over HTTP whatever that flag holds.
        /// </summary>
        public Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetCachedAgentSummaryMetadataById(string agentId, string knownETag)
        {
            UriTemplate ut = new UriTemplate("{agentId}/cachedmetadata/summary");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // The value is encoded before it is bound into the path, so characters that are
            // special in a URI segment can't split or change the route.
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            // A new GUID tag is made only when the current logger is the concrete
            // WebPerformanceLoggerImplementation; any other logger gets an empty tag. The same tag
            // value goes to StartMark and EndMark, which lets the two marks be matched.
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedAgentSummaryMetadataById()");
            var task = base.StartExecuteServiceCall<AgentSummaryMetadata>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            // ContinueWith without options runs when the task succeeds, faults or is cancelled, so
            // the mark is closed in every outcome. The lambda captures this logger instance, so
            // EndMark reaches the logger that took StartMark even if Current changes before
            // completion. The method returns the original task, not the continuation, so callers
            // see the service result or its exception.
            task.ContinueWith(t => logger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Returns the summary metadata for the specified agent from the last available RP
		/// </summary>
		/// <param name="agentId">The id of the agent.</param>
        /// <returns>The summary metadata for the agent, from the last available RP.</returns>
        public AgentSummaryMetadata GetAgentSummaryMetadataFromLastRp(string agentId)
        {
            // Shared by all four last-RP methods. For example, agentId "a1" binds to base.Uri
            // followed by a1/rpmetadata/summary; the template is used only on the HTTP path below.
            UriTemplate ut = new UriTemplate("{agentId}/rpmetadata/summary");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            // argList holds the raw, unencoded arguments in the method's parameter order for the
            // in-process call. The HTTP path ignores it and uses the encoded values in parameters.
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            // When DoInMemoryCalls is true, the operation is dispatched by its contract interface
            // name and method name, with no URI or HTTP involved. That branch returns directly, so
            // the HTTP block below runs only when the flag is false.
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
                var inMemoryResult = base.ExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryMetadataFromLastRp", argList);
                // This line is reached only when the in-process call returns normally.
                logger.EndMark(tag);
                return inMemoryResult;
            }
            // Both branches use the same mark name, so profiling output does not show whether a
            // call ran in memory or over HTTP.
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
            // With no ETag argument, this GET yields the AgentSummaryMetadata itself rather than a
            // CachedResponse.
            var result = base.ExecuteServiceCall<AgentSummaryMetadata>(ut.BindByName(base.Uri, parameters), "GET");
            wcfLogger.EndMark(wcfTag);
            return result;
        }

        /// <summary>
        /// Returns the summary metadata for the specified agent from the last available RP
		/// </summary>
		/// <param name="agentId">The id of the agent.</param>
        /// <returns>The summary metadata for the agent, from the last available RP.</returns>
        public Task<AgentSummaryMetadata> StartGetAgentSummaryMetadataFromLastRp(string agentId)
        {
            // Same route and argument list as the blocking version; only how the call is issued
            // and how the mark is closed differ.
            UriTemplate ut = new UriTemplate("{agentId}/rpmetadata/summary");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            // Both branches return a task and close their mark through a continuation, so the mark
            // spans the whole asynchronous call rather than only its start.
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
                var task = base.StartExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentSummaryMetadataFromLastRp", argList);
                // The continuation closes the mark whether the in-process task succeeds, faults or
                // is cancelled.
                task.ContinueWith(t => logger.EndMark(tag));
                return task;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
            // The task returned is the one from StartExecuteServiceCall, so awaiting it doesn't
            // wait for the EndMark continuation.
            var wcfTask = base.StartExecuteServiceCall<AgentSummaryMetadata>(ut.BindByName(base.Uri, parameters), "GET");
            wcfTask.ContinueWith(t => wcfLogger.EndMark(wcfTag));
            return wcfTask;
        }

        /// <summary>
        /// A blocking conditional GET: knownETag is sent with the request and the outcome comes
        /// back as a CachedResponse. There is no in-process branch, so DoInMemoryCalls has no
        /// effect here.
        /// </summary>
        public CachedResponse<AgentSummaryMetadata> CachedGetAgentSummaryMetadataFromLastRp(string agentId, string knownETag)
        {
            UriTemplate ut = new UriTemplate("{agentId}/rpmetadata/summary");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            // argList is not used in this method; only the encoded parameters reach the request.
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            // The mark name matches the non-cached last-RP calls, so cached and plain requests are
            // logged under one operation name.
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
            var result = base.ExecuteServiceCall<AgentSummaryMetadata>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task-returning form of CachedGetAgentSummaryMetadataFromLastRp: it uses the same route
        /// and ETag, and it also always goes over HTTP.
        /// </summary>
        public Task<CachedResponse<AgentSummaryMetadata>> StartCachedGetAgentSummaryMetadataFromLastRp(string agentId, string knownETag)
        {
            UriTemplate ut = new UriTemplate("{agentId}/rpmetadata/summary");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentSummaryMetadataFromLastRp()");
            var task = base.StartExecuteServiceCall<AgentSummaryMetadata>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            // Closes the mark on any completion of the cached request and still hands back the
            // original task.
            task.ContinueWith(t => logger.EndMark(tag));
            return task;
        }
        /// <summary>
        /// Gets the operating system of the agent.
        /// </summary>
        public AgentOperatingSystem GetAgentOperatingSystem(AgentOperatingSystemRequest agentOperatingSystemRequest)
        {
            // The route has no placeholders, so parameters stays empty and the bound URI is
            // base.Uri followed by agentos. The request object travels in the POST body instead.
            UriTemplate ut = new UriTemplate("agentos");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var argList = new System.Collections.Generic.List<object>();
            // The in-process path gets the request object itself as its single argument.
            argList.Add(agentOperatingSystemRequest);
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentOperatingSystem()");
                var inMemoryResult = base.ExecuteInMemoryServiceCall<AgentOperatingSystem>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentOperatingSystem", argList);
                logger.EndMark(tag);
                return inMemoryResult;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentOperatingSystem()");
            // The first type argument is the response type and the second is the body type. The
            // request is serialized as the POST body rather than bound into the URI.
            var result = base.ExecuteServiceCall<AgentOperatingSystem, AgentOperatingSystemRequest>(ut.BindByName(base.Uri, parameters), agentOperatingSystemRequest, "POST");
            wcfLogger.EndMark(wcfTag);
            return result;
        }

        /// <summary>
        /// Gets the operating system of the agent.
        /// </summary>
        public Task<AgentOperatingSystem> StartGetAgentOperatingSystem(AgentOperatingSystemRequest agentOperatingSystemRequest)
        {
            // Task form of GetAgentOperatingSystem with the same route, body and in-memory switch.
            UriTemplate ut = new UriTemplate("agentos");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentOperatingSystemRequest);
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentOperatingSystem()");
                // In-process dispatch uses the same operation name as the blocking form, so both
                // reach the same operation.
                var task = base.StartExecuteInMemoryServiceCall<AgentOperatingSystem>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentOperatingSystem", argList);
                task.ContinueWith(t => logger.EndMark(tag));
                return task;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentOperatingSystem()");
            // Starts the POST with the request object as its body. The task is returned unchanged
            // after the mark continuation is attached.
            var wcfTask = base.StartExecuteServiceCall<AgentOperatingSystem, AgentOperatingSystemRequest>(ut.BindByName(base.Uri, parameters), agentOperatingSystemRequest, "POST");
            wcfTask.ContinueWith(t => wcfLogger.EndMark(wcfTag));
            return wcfTask;
        }

        /// <summary>
        /// Returns details about a specified agent.
        /// </summary>
        /// <param name="agentId">The id of the agent.</param>
        public AgentDetailsInfo GetAgentDetails(string agentId)
        {
            // For example, agentId "a1" binds to base.Uri followed by a1/details, with the encoded
            // id as the path segment.
            UriTemplate ut = new UriTemplate("{agentId}/details");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            // The in-process call takes the raw agentId from argList; the encoded copy in
            // parameters is used only for the HTTP URI.
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
                // The operation name passed here and the name in the mark text must both name
                // GetAgentDetails, or the profiling entry would not match the operation called.
                var inMemoryResult = base.ExecuteInMemoryServiceCall<AgentDetailsInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDetails", argList);
                logger.EndMark(tag);
                return inMemoryResult;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
            // A plain GET with no ETag returns the AgentDetailsInfo itself.
            var result = base.ExecuteServiceCall<AgentDetailsInfo>(ut.BindByName(base.Uri, parameters), "GET");
            wcfLogger.EndMark(wcfTag);
            return result;
        }

        /// <summary>
        /// Returns details about a specified agent.
        /// </summary>
        /// <param name="agentId">The id of the agent.</param>
        public Task<AgentDetailsInfo> StartGetAgentDetails(string agentId)
        {
            // Asynchronous form of GetAgentDetails, built step by step the same way.
            UriTemplate ut = new UriTemplate("{agentId}/details");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
                var task = base.StartExecuteInMemoryServiceCall<AgentDetailsInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDetails", argList);
                // The continuation runs on any completion, so a faulted in-process task still
                // closes its mark.
                task.ContinueWith(t => logger.EndMark(tag));
                return task;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
            // The HTTP task is returned as is; exceptions surface to the caller when the task is
            // awaited.
            var wcfTask = base.StartExecuteServiceCall<AgentDetailsInfo>(ut.BindByName(base.Uri, parameters), "GET");
            wcfTask.ContinueWith(t => wcfLogger.EndMark(wcfTag));
            return wcfTask;
        }

        /// <summary>
        /// A conditional GET on the details route. The caller's knownETag goes with the request,
        /// and the outcome comes back as CachedResponse. It always uses HTTP.
        /// </summary>
        public CachedResponse<AgentDetailsInfo> CachedGetAgentDetails(string agentId, string knownETag)
        {
            UriTemplate ut = new UriTemplate("{agentId}/details");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
            // The ETag overload of ExecuteServiceCall is the only difference from the plain HTTP
            // path in GetAgentDetails.
            var result = base.ExecuteServiceCall<AgentDetailsInfo>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetAgentDetails; it also has no in-process branch.
        /// </summary>
        public Task<CachedResponse<AgentDetailsInfo>> StartCachedGetAgentDetails(string agentId, string knownETag)
        {
            UriTemplate ut = new UriTemplate("{agentId}/details");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(agentId);
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetails()");
            var task = base.StartExecuteServiceCall<AgentDetailsInfo>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            // The mark is closed by a continuation and the original task is returned, so callers
            // get the CachedResponse result directly.
            task.ContinueWith(t => logger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Gets the Agent Details for a range of agents.
        /// </summary>
        public AgentDetailsInfoCollection GetAgentDetailsBulk(string startIndex, string count)
        {
            // startIndex and count are strings, and this method does not parse or range-check
            // them. For example, "0" and "50" bind to base.Uri followed by
            // details/bulk?startIndex=0&count=50.
            UriTemplate ut = new UriTemplate("details/bulk?startIndex={startIndex}&count={count}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // Each value is encoded separately before going into the query string, so characters
            // such as an ampersand can't create extra query parameters.
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            parameters.Add("count", ParameterEncoder.Encode(count));
            var argList = new System.Collections.Generic.List<object>();
            // Raw values are added in parameter order, startIndex then count, for the in-process
            // call.
            argList.Add(startIndex);
            argList.Add(count);
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");
                // The in-process path gets the two strings unchanged and returns the whole
                // collection in one call.
                var inMemoryResult = base.ExecuteInMemoryServiceCall<AgentDetailsInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDetailsBulk", argList);
                logger.EndMark(tag);
                return inMemoryResult;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");
            // A single GET fetches the whole requested range, with no paging loop on the client
            // side.
            var result = base.ExecuteServiceCall<AgentDetailsInfoCollection>(ut.BindByName(base.Uri, parameters), "GET");
            wcfLogger.EndMark(wcfTag);
            return result;
        }

        /// <summary>
        /// Gets the Agent Details for a range of agents.
        /// </summary>
        public Task<AgentDetailsInfoCollection> StartGetAgentDetailsBulk(string startIndex, string count)
        {
            // Task form of GetAgentDetailsBulk with the same query template and argument order.
            UriTemplate ut = new UriTemplate("details/bulk?startIndex={startIndex}&count={count}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            parameters.Add("count", ParameterEncoder.Encode(count));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(startIndex);
            argList.Add(count);
            if (DoInMemoryCalls)
            {
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");
                var task = base.StartExecuteInMemoryServiceCall<AgentDetailsInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentDetailsBulk", argList);
                // The continuation closes the mark whatever the outcome of the in-process task.
                task.ContinueWith(t => logger.EndMark(tag));
                return task;
            }
            var wcfLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var wcfTag = wcfLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            wcfLogger.StartMark(wcfTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");
            // The same range query as the blocking form, issued as a task whose mark is closed on
            // completion.
            var wcfTask = base.StartExecuteServiceCall<AgentDetailsInfoCollection>(ut.BindByName(base.Uri, parameters), "GET");
            wcfTask.ContinueWith(t => wcfLogger.EndMark(wcfTag));
            return wcfTask;
        }

        /// <summary>
        /// A conditional bulk GET: the same query string is sent along with knownETag and the
        /// result is a CachedResponse. There is no in-process branch.
        /// </summary>
        public CachedResponse<AgentDetailsInfoCollection> CachedGetAgentDetailsBulk(string startIndex, string count, string knownETag)
        {
            UriTemplate ut = new UriTemplate("details/bulk?startIndex={startIndex}&count={count}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            parameters.Add("count", ParameterEncoder.Encode(count));
            var argList = new System.Collections.Generic.List<object>();
            argList.Add(startIndex);
            argList.Add(count);
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentDetailsBulk()");
            // The ETag overload is used here, so the caller must keep the ETag returned with the
            // collection to make use of it on later calls.
            var result = base.ExecuteServiceCall<AgentDetailsInfoCollection>(ut.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(tag);
            return result;
        }
    }
}
