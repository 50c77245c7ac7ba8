/*
 * Exposes the agent metadata credential and refresh operations of the agents management service as
 * pairs of blocking and Task-returning calls. Each method first builds two inputs: a UriTemplate
 * with name/value mappings for an HTTP call against this.Uri, and an ordered argument list for an
 * in-process call. The DoInMemoryCalls flag from the base class picks which input is used, so both
 * must stay in step with the contract method they stand for. Every call is bracketed by StartMark
 * and EndMark on the current WebPerformanceLogger under a label naming the contract method. The
 * Start variants close that mark from a continuation on the returned task.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using WCFClientBase;
    using Common.Contracts.Metadata;
    using Common.Contracts.Metadata.Sql;
    using Replay.Profiling;
    using Replay.Core.Contracts.Agents;

    public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
    {
        /// <summary>
        /// Stores SQL credentials for one agent. Over HTTP the agent id travels in the URL path and
        /// the credentials in the POST body; the in-memory path receives both as positional
        /// arguments instead.
        /// </summary>
        public void SetAgentMetadataSqlCredentials(string agentId, SqlCredentials sqlCredentials)
        {
            // Relative template that BindByName joins to this.Uri; for agentId "a1" the bound path
            // ends in "a1/metadata/credentials/sql".
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials/sql");
            NameValueCollection parameterMappings = new NameValueCollection();
            // The key must match the {agentId} placeholder exactly or BindByName cannot fill it.
            // Only the URL gets the ParameterEncoder output; the in-memory list below gets the raw
            // id.
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            // Arguments for in-memory dispatch, added in the order of this method's parameters;
            // reordering them would hand values to the wrong parameters of the named contract
            // method.
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            parameterValues.Add(sqlCredentials);
            // Chooses between dispatching to the service inside this process and sending an HTTP
            // request; both branches record the same label, so timings from either mode are
            // grouped together.
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A new GUID tag is created only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag. The same
                // tag value must reach both StartMark and EndMark for the two marks to pair.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataSqlCredentials()");
                // Dispatch goes by interface name and method name given as strings, so renaming
                // the contract method means changing these literals too; the compiler will not
                // catch a mismatch.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataSqlCredentials", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataSqlCredentials()");
                // Sends sqlCredentials as the POST body to the bound URL; the generic argument
                // names the body type, and no response value is read.
                ExecuteServiceCall<SqlCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), sqlCredentials, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of SetAgentMetadataSqlCredentials with the same URL, body and
        /// argument list; the mark opens before the call starts and closes when the task finishes.
        /// </summary>
        public Task StartSetAgentMetadataSqlCredentials(string agentId, SqlCredentials sqlCredentials)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials/sql");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            parameterValues.Add(sqlCredentials);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataSqlCredentials()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataSqlCredentials", parameterValues);
                
                // ContinueWith with no options runs once the task completes in any state, so
                // EndMark also fires when the call faults or is cancelled. The continuation task
                // is discarded, so EndMark may still be pending when a caller's await resumes.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                // Returns the call's own task rather than the continuation, so the caller sees the
                // call's exceptions and completion directly.
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataSqlCredentials()");
                // The HTTP call is started here; its task is live before the continuation below is
                // attached.
                var task = StartExecuteServiceCall<SqlCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), sqlCredentials, "POST");

                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }

        /// <summary>
        /// Sets metadata credentials for several agents in one request. The template has no
        /// placeholders, so the mappings stay empty and the whole collection is both the POST body
        /// and the single in-memory argument.
        /// </summary>
        public void SetAgentsMetadataCredentials(AgentMetadataCredentialsCollection agentsMetadataCredentials)
        {
            // No agent id appears in this path; the agents are identified only by the contents of
            // the collection.
            UriTemplate resourceTemplate = new UriTemplate("/metadata/setcredentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentsMetadataCredentials);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentsMetadataCredentials()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentsMetadataCredentials", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentsMetadataCredentials()");
                // The body type is the collection itself; no response is read.
                ExecuteServiceCall<AgentMetadataCredentialsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentsMetadataCredentials, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of SetAgentsMetadataCredentials with the same empty mappings and
        /// collection body.
        /// </summary>
        public Task StartSetAgentsMetadataCredentials(AgentMetadataCredentialsCollection agentsMetadataCredentials)
        {
            UriTemplate resourceTemplate = new UriTemplate("/metadata/setcredentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentsMetadataCredentials);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentsMetadataCredentials()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentsMetadataCredentials", parameterValues);
                
                // Closes the mark when the task ends, whatever its outcome; the original task, not
                // this continuation, is returned.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentsMetadataCredentials()");
                var task = StartExecuteServiceCall<AgentMetadataCredentialsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentsMetadataCredentials, "POST");

                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }

        /// <summary>
        /// Requests a metadata refresh for one agent. Over HTTP this is a POST with no body, so the
        /// agent id exists only in the URL; in memory it is the only argument.
        /// </summary>
        public void ForceAgentMetadataRefresh(string agentId)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/refresh");
            NameValueCollection parameterMappings = new NameValueCollection();
            // Without this mapping the {agentId} segment of the refresh template would be left
            // unbound.
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentMetadataRefresh()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentMetadataRefresh", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentMetadataRefresh()");
                // Non-generic overload: only the bound URL and verb are passed, so the POST
                // carries no body.
                ExecuteServiceCall(resourceTemplate.BindByName(this.Uri, parameterMappings), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of ForceAgentMetadataRefresh; same bodiless POST and single-argument
        /// in-memory call.
        /// </summary>
        public Task StartForceAgentMetadataRefresh(string agentId)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/refresh");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentMetadataRefresh()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentMetadataRefresh", parameterValues);
                
                // Ends the mark when the refresh task completes; the caller awaits the task
                // returned below.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentMetadataRefresh()");
                var task = StartExecuteServiceCall(resourceTemplate.BindByName(this.Uri, parameterMappings), "POST");

                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }

        /// <summary>
        /// Requests a refresh for many agents at once. The path differs from the single-agent
        /// refresh only by the missing {agentId} segment, and the ids travel in the POST body.
        /// </summary>
        public void ForceAgentsMetadataRefresh(AgentIdsCollection agentIds)
        {
            UriTemplate resourceTemplate = new UriTemplate("/metadata/refresh");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            // The id collection is the sole argument of the in-memory call, matching the single
            // body of the HTTP call.
            parameterValues.Add(agentIds);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentsMetadataRefresh()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentsMetadataRefresh", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentsMetadataRefresh()");
                // Posts agentIds as the body; the generic argument is the body type and no
                // response is read.
                ExecuteServiceCall<AgentIdsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentIds, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of ForceAgentsMetadataRefresh; the ids go in the body as in the
        /// blocking version.
        /// </summary>
        public Task StartForceAgentsMetadataRefresh(AgentIdsCollection agentIds)
        {
            UriTemplate resourceTemplate = new UriTemplate("/metadata/refresh");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentIds);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentsMetadataRefresh()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentsMetadataRefresh", parameterValues);
                
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentsMetadataRefresh()");
                // The body-typed overload is used here, so the task carries no result value.
                var task = StartExecuteServiceCall<AgentIdsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentIds, "POST");

                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }

        /// <summary>
        /// Reads the metadata credentials of one agent. The in-memory dispatcher returns a typed
        /// value directly, while the HTTP path issues a GET and reads the response as
        /// MetadataCredentials.
        /// </summary>
        public MetadataCredentials GetAgentMetadataCredentials(string agentId)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
                // The generic argument tells the in-memory dispatcher the return type it must
                // produce for the named method.
                MetadataCredentials returnValue = ExecuteInMemoryServiceCall<MetadataCredentials>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataCredentials", parameterValues);
                performanceLogger.EndMark(tag);
                // EndMark runs before returning, so the mark covers only the service call itself.
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
                // A GET carries no body, so only the bound URL and verb are passed; the response
                // is read as MetadataCredentials.
                MetadataCredentials returnValue = ExecuteServiceCall<MetadataCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task-returning form of GetAgentMetadataCredentials; the credentials are the result of
        /// the returned task.
        /// </summary>
        public Task<MetadataCredentials> StartGetAgentMetadataCredentials(string agentId)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
                var task = StartExecuteInMemoryServiceCall<MetadataCredentials>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataCredentials", parameterValues);
                
                // The continuation only ends the mark; it does not touch the result that callers
                // read from the returned task.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
                var task = StartExecuteServiceCall<MetadataCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), "GET");

                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }

        /// <summary>
        /// ETag-aware read of the same resource as GetAgentMetadataCredentials. There is no
        /// DoInMemoryCalls check, so this always goes over HTTP even when in-memory calls are
        /// enabled. The known ETag is handed to ExecuteServiceCall together with the GET, and the
        /// result comes back wrapped in a CachedResponse.
        /// </summary>
        public CachedResponse<MetadataCredentials> CachedGetAgentMetadataCredentials(string agentId, string knownETag)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // Uses the GetAgentMetadataCredentials label, so cached and uncached reads of this
            // resource are recorded under one name.
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
            // The overload taking knownETag returns CachedResponse<MetadataCredentials> rather
            // than the bare credentials.
            CachedResponse<MetadataCredentials> returnValue = ExecuteServiceCall<MetadataCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return returnValue;
        }

        /// <summary>
        /// Task-returning form of CachedGetAgentMetadataCredentials; it too always uses HTTP and
        /// passes knownETag with the GET.
        /// </summary>
        public Task<CachedResponse<MetadataCredentials>> StartCachedGetAgentMetadataCredentials(string agentId, string knownETag)
        {
            UriTemplate resourceTemplate = new UriTemplate("{agentId}/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            parameterMappings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentId);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataCredentials()");
            // The task's result is the CachedResponse wrapper, not the credentials themselves.
            var task = StartExecuteServiceCall<MetadataCredentials>(resourceTemplate.BindByName(this.Uri, parameterMappings), "GET", knownETag);

            // Ends the mark when the request finishes in any state; the request task is returned
            // unchanged.
            task.ContinueWith((t) => performanceLogger.EndMark(tag));

            return task;
        }

        /// <summary>
        /// Fetches credentials for a set of agents. Although it only reads data, the HTTP path uses
        /// POST so the id collection can be sent as the request body; in memory the collection is
        /// the single argument.
        /// </summary>
        public AgentMetadataCredentialsCollection GetAgentsMetadataCredentials(AgentIdsCollection agentIds)
        {
            UriTemplate resourceTemplate = new UriTemplate("/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentIds);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsMetadataCredentials()");
                // The in-memory dispatcher is told to produce a collection of credentials for the
                // named contract method.
                AgentMetadataCredentialsCollection returnValue = ExecuteInMemoryServiceCall<AgentMetadataCredentialsCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentsMetadataCredentials", parameterValues);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsMetadataCredentials()");
                // The first generic argument is the response type and the second the body type;
                // swapping them would send or read the wrong shape.
                AgentMetadataCredentialsCollection returnValue = ExecuteServiceCall<AgentMetadataCredentialsCollection, AgentIdsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentIds, "POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task-returning form of GetAgentsMetadataCredentials; the returned task yields the
        /// credentials collection.
        /// </summary>
        public Task<AgentMetadataCredentialsCollection> StartGetAgentsMetadataCredentials(AgentIdsCollection agentIds)
        {
            UriTemplate resourceTemplate = new UriTemplate("/metadata/credentials");
            NameValueCollection parameterMappings = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(agentIds);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsMetadataCredentials()");
                var task = StartExecuteInMemoryServiceCall<AgentMetadataCredentialsCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentsMetadataCredentials", parameterValues);
                
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsMetadataCredentials()");
                // Same POST with the ids as the body as in the blocking version; the task's result
                // is the response collection.
                var task = StartExecuteServiceCall<AgentMetadataCredentialsCollection, AgentIdsCollection>(resourceTemplate.BindByName(this.Uri, parameterMappings), agentIds, "POST");

                // Ends the mark once the request task completes, whether it succeeds, faults or is
                // cancelled.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));

                return task;
            }
        }
    }
}
