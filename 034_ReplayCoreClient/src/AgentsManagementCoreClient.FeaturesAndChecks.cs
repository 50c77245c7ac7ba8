/*
 * Client-side stubs for the agent feature and check operations of the agents-management service.
 * Each operation comes as a blocking method and a Start-prefixed method that returns a Task. A
 * stub with an in-memory branch checks DoInMemoryCalls first; when it is set, the stub dispatches
 * by interface and operation name with a positional argument list. Otherwise the stub binds a
 * relative route onto this.Uri and issues the call with a fixed HTTP verb through the base class
 * helpers. Every call sits between a start mark and an end mark on the current
 * WebPerformanceLogger, and the two Cached methods skip the in-memory branch and forward a known
 * ETag instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Metadata;
using Replay.Profiling;

namespace Replay.Core.Client
{
    public partial class AgentsManagementCoreClient : WCFClientBase.ClientBase, IAgentsManagementCoreClient
    {
        #region Methods
        #region IAgentsManagement Implementation
        /// <summary>
        /// Sends the descriptor as the body of a PUT to query/agentFeatures and returns the
        /// AgentFeatures produced by the call helper. No values are placed in the path.
        /// </summary>
        public AgentFeatures GetAgentFeatures(AgentDescriptor agentDescriptor)
        {
            // TrimEnd strips trailing slashes from the route literal. This literal has none, so
            // the template stays "query/agentFeatures".
            var template = new UriTemplate("query/agentFeatures".TrimEnd('/'));
            // Left empty because the route has no placeholders, so BindByName only appends the
            // route to the base address.
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            // Argument list used only by the in-memory branch. The remote branch passes the
            // descriptor to the helper directly.
            var parameters = new List<object>();
            parameters.Add(agentDescriptor);

            // When set, the operation is resolved locally by interface and method name, and the
            // method returns before the bound URI is ever used.
            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                // The tag is a new GUID only when the current logger is a
                // WebPerformanceLoggerImplementation; for any other logger an empty string is
                // passed. The same tag value is handed to EndMark below.
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentFeatures()");

                // The interface and operation are named by strings, so a spelling that does not
                // match the contract is not caught at compile time.
                var result = ExecuteInMemoryServiceCall<AgentFeatures>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentFeatures", parameters);

                // Reached only when the call returns; if the call throws, the exception leaves the
                // method without this EndMark.
                inMemoryLogger.EndMark(inMemoryTag);
                return result;
            }

            // The in-memory branch uses the names inMemoryLogger and inMemoryTag because these
            // method-level locals would otherwise clash with declarations of the same names inside
            // the if block.
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentFeatures()");

            // Binds the route onto this.Uri and sends agentDescriptor with PUT. The first type
            // argument is the result type and the second matches the body being sent.
            var returnValueGetAgentFeatures = ExecuteServiceCall<AgentFeatures, AgentDescriptor>(template.BindByName(this.Uri, pathParameters), agentDescriptor, "PUT");

            performanceLogger.EndMark(tag);

            return returnValueGetAgentFeatures;
        }
        /// <summary>
        /// Asynchronous form of GetAgentFeatures with the same route, verb and body. The returned
        /// task carries the result, and a continuation records the end mark.
        /// </summary>
        public Task<AgentFeatures> StartGetAgentFeatures(AgentDescriptor agentDescriptor)
        {
            var template = new UriTemplate("query/agentFeatures".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(agentDescriptor);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentFeatures()");

                // Task-returning in-memory dispatch; the mark stays open until this task finishes.
                var task = StartExecuteInMemoryServiceCall<AgentFeatures>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentFeatures", parameters);

                // No continuation options are given, so this runs whether the task succeeds,
                // faults or is cancelled. The continuation's own task is discarded, and the
                // original task is returned so callers see its result or exception unchanged.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                // The bare block gives the remote branch its own scope, so it can reuse the names
                // performanceLogger, tag and task that the if block already declares. Declaring
                // them at method level would conflict with those inner declarations.
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentFeatures()");

                // Starts the PUT and returns the task without waiting for the request to complete.
                var task = StartExecuteServiceCall<AgentFeatures, AgentDescriptor>(template.BindByName(this.Uri, pathParameters), agentDescriptor, "PUT");

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// Asks whether the agent's repository may be changed. The agent id travels only in the URL
        /// path, and the POST carries no body.
        /// </summary>
        public bool IsChangingRepositoryAllowed(string agentId)
        {
            // BindByName fills the {agentId} placeholder from pathParameters. For example, an id
            // bound into it yields the base address followed by /<encoded
            // id>/isChangingRepositoryAllowed.
            var template = new UriTemplate("{agentId}/isChangingRepositoryAllowed".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            // The id is passed through ParameterEncoder before binding, while the in-memory list
            // below receives the raw, unencoded id.
            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsChangingRepositoryAllowed()");

                // The local dispatch returns the bool directly, using the raw agentId from the
                // argument list.
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsChangingRepositoryAllowed", parameters);

                inMemoryLogger.EndMark(inMemoryTag);
                return result;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsChangingRepositoryAllowed()");

            // POST without a request body; the single type argument is the bool result type.
            var returnValueIsChangingRepositoryAllowed = ExecuteServiceCall<bool>(template.BindByName(this.Uri, pathParameters), "POST");

            performanceLogger.EndMark(tag);

            return returnValueIsChangingRepositoryAllowed;
        }
        /// <summary>
        /// Task form of IsChangingRepositoryAllowed, with the same path encoding, verb and pairing
        /// of start and end marks.
        /// </summary>
        public Task<bool> StartIsChangingRepositoryAllowed(string agentId)
        {
            var template = new UriTemplate("{agentId}/isChangingRepositoryAllowed".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsChangingRepositoryAllowed()");

                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsChangingRepositoryAllowed", parameters);

                // EndMark runs after any outcome of the task, including a fault or cancellation.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                // Separate block scope, for the same reason as in the other Start methods: it lets
                // the names declared in the if block be reused.
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsChangingRepositoryAllowed()");

                // Overload without a body argument: only the bound URI and the verb are passed.
                var task = StartExecuteServiceCall<bool>(template.BindByName(this.Uri, pathParameters), "POST");

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// Posts the identifier collection to validateSelfProtectRestriction and returns nothing.
        /// The outcome of the call is not inspected here.
        /// </summary>
        public void ValidateSelfProtectRestriction(Replay.Common.Contracts.CollectionDataContracts.StringCollection agentsIdentifiers)
        {
            var template = new UriTemplate("validateSelfProtectRestriction".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(agentsIdentifiers);

            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateSelfProtectRestriction()");

                // Non-generic overload, because the operation has no return value.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateSelfProtectRestriction", parameters);

                inMemoryLogger.EndMark(inMemoryTag);
                // The explicit return keeps the remote call below from also running.
                return;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateSelfProtectRestriction()");

            // Here the single type argument matches the collection passed as the body, not a
            // result type, because the operation returns nothing.
            ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(template.BindByName(this.Uri, pathParameters), agentsIdentifiers, "POST");

            performanceLogger.EndMark(tag);
        }
        /// <summary>
        /// Returns a non-generic Task that completes when the validation call finishes. Callers
        /// must await or inspect it to observe a failure.
        /// </summary>
        public Task StartValidateSelfProtectRestriction(Replay.Common.Contracts.CollectionDataContracts.StringCollection agentsIdentifiers)
        {
            var template = new UriTemplate("validateSelfProtectRestriction".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(agentsIdentifiers);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateSelfProtectRestriction()");

                // Non-generic task from the in-memory dispatch; the end mark waits on it below.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateSelfProtectRestriction", parameters);

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateSelfProtectRestriction()");

                var task = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(template.BindByName(this.Uri, pathParameters), agentsIdentifiers, "POST");

                // The continuation closes the mark after the POST ends by any route, and the
                // original task is returned.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// Triggers an Oracle metadata refresh for one agent with a POST to
        /// {agentId}/OracleMetadata/refresh, sending no body and reading no result.
        /// </summary>
        public void ForceAgentOracleMetadataRefresh(string agentId)
        {
            var template = new UriTemplate("{agentId}/OracleMetadata/refresh".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            // Same rule as the other path-bound ids: encoded for the URL and raw in the in-memory
            // list.
            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentOracleMetadataRefresh()");

                // Void in-memory dispatch, followed by an early return so the HTTP call is
                // skipped.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentOracleMetadataRefresh", parameters);

                inMemoryLogger.EndMark(inMemoryTag);
                return;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentOracleMetadataRefresh()");

            // Overload with neither type arguments nor a body: only the URI and the verb are
            // passed.
            ExecuteServiceCall(template.BindByName(this.Uri, pathParameters), "POST");

            performanceLogger.EndMark(tag);
        }
        /// <summary>
        /// Task form of the refresh. The returned Task has no result and completes when the refresh
        /// request does.
        /// </summary>
        public Task StartForceAgentOracleMetadataRefresh(string agentId)
        {
            var template = new UriTemplate("{agentId}/OracleMetadata/refresh".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentOracleMetadataRefresh()");

                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ForceAgentOracleMetadataRefresh", parameters);

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ForceAgentOracleMetadataRefresh()");

                // Starts the body-less POST; its task is the one returned after the continuation
                // is attached.
                var task = StartExecuteServiceCall(template.BindByName(this.Uri, pathParameters), "POST");

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// POSTs the whole descriptor as the body and returns the service's bool. Unlike the
        /// id-based checks, nothing is placed in the path.
        /// </summary>
        public bool IsAgentAlreadyProtectedWithAnotherType(AgentDescriptor agentDescriptor)
        {
            var template = new UriTemplate("isAgentAlreadyProtectedWithAnotherType".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(agentDescriptor);

            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsAgentAlreadyProtectedWithAnotherType()");

                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsAgentAlreadyProtectedWithAnotherType", parameters);

                inMemoryLogger.EndMark(inMemoryTag);
                return result;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsAgentAlreadyProtectedWithAnotherType()");

            // The result type comes first and the body type second, matching the call in
            // GetAgentFeatures but with POST instead of PUT.
            var returnValueIsAgentAlreadyProtectedWithAnotherType = ExecuteServiceCall<bool, AgentDescriptor>(template.BindByName(this.Uri, pathParameters), agentDescriptor, "POST");

            performanceLogger.EndMark(tag);

            return returnValueIsAgentAlreadyProtectedWithAnotherType;
        }
        /// <summary>
        /// Task form of IsAgentAlreadyProtectedWithAnotherType, with the same body, verb and mark
        /// handling.
        /// </summary>
        public Task<bool> StartIsAgentAlreadyProtectedWithAnotherType(AgentDescriptor agentDescriptor)
        {
            var template = new UriTemplate("isAgentAlreadyProtectedWithAnotherType".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(agentDescriptor);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsAgentAlreadyProtectedWithAnotherType()");

                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsAgentAlreadyProtectedWithAnotherType", parameters);

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsAgentAlreadyProtectedWithAnotherType()");

                // Starts the POST with the descriptor body; the continuation below closes the
                // mark.
                var task = StartExecuteServiceCall<bool, AgentDescriptor>(template.BindByName(this.Uri, pathParameters), agentDescriptor, "POST");

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// Reads the metadata gathering settings for one agent with a GET. The id is in the path
        /// and there is no body.
        /// </summary>
        public AgentMetadataGatheringSettings GetAgentMetadataGatheringSettings(string agentId)
        {
            var template = new UriTemplate("{agentId}/agentMetadataGatheringSettings".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var inMemoryLogger = WebPerformanceLogger.Current;
                var inMemoryTag = (inMemoryLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                inMemoryLogger.StartMark(inMemoryTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

                var result = ExecuteInMemoryServiceCall<AgentMetadataGatheringSettings>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataGatheringSettings", parameters);

                inMemoryLogger.EndMark(inMemoryTag);
                return result;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

            // GET with no body; the type argument is the settings result type.
            var returnValueGetAgentMetadataGatheringSettings = ExecuteServiceCall<AgentMetadataGatheringSettings>(template.BindByName(this.Uri, pathParameters), "GET");

            performanceLogger.EndMark(tag);

            return returnValueGetAgentMetadataGatheringSettings;
        }
        /// <summary>
        /// Task form of the plain settings read, with the in-memory branch kept.
        /// </summary>
        public Task<AgentMetadataGatheringSettings> StartGetAgentMetadataGatheringSettings(string agentId)
        {
            var template = new UriTemplate("{agentId}/agentMetadataGatheringSettings".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

                var task = StartExecuteInMemoryServiceCall<AgentMetadataGatheringSettings>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentMetadataGatheringSettings", parameters);

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

                // Starts the GET and returns its task; the mark closes in the continuation.
                var task = StartExecuteServiceCall<AgentMetadataGatheringSettings>(template.BindByName(this.Uri, pathParameters), "GET");

                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        /// <summary>
        /// Conditional read of the same settings resource that passes knownETag to the call helper
        /// and returns a CachedResponse wrapper instead of the bare settings. There is no
        /// DoInMemoryCalls branch, so this read goes through the remote call even when in-memory
        /// calls are on.
        /// </summary>
        public CachedResponse<AgentMetadataGatheringSettings> CachedGetAgentMetadataGatheringSettings(string agentId, string knownETag)
        {
            var template = new UriTemplate("{agentId}/agentMetadataGatheringSettings".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                // The mark reuses the label of the plain GetAgentMetadataGatheringSettings, so
                // cached and uncached reads are timed under one name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

                // The extra knownETag argument selects the ETag-aware overload, whose
                // CachedResponse result is returned as is.
                var returnValueCachedGetAgentMetadataGatheringSettings = ExecuteServiceCall<AgentMetadataGatheringSettings>(template.BindByName(this.Uri, pathParameters), "GET", knownETag);

                performanceLogger.EndMark(tag);

                return returnValueCachedGetAgentMetadataGatheringSettings;
            }
        }
        /// <summary>
        /// Task form of the cached read. Like the blocking form, it never takes the in-memory path.
        /// </summary>
        public Task<CachedResponse<AgentMetadataGatheringSettings>> StartCachedGetAgentMetadataGatheringSettings(string agentId, string knownETag)
        {
            var template = new UriTemplate("{agentId}/agentMetadataGatheringSettings".TrimEnd('/'));
            var pathParameters = new System.Collections.Specialized.NameValueCollection();

            pathParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var parameters = new List<object>();
            parameters.Add(agentId);

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentMetadataGatheringSettings()");

                // Passes knownETag along with the bound URI and GET, yielding a task of
                // CachedResponse.
                var task = StartExecuteServiceCall<AgentMetadataGatheringSettings>(template.BindByName(this.Uri, pathParameters), "GET", knownETag);

                // The end mark is recorded after the cached GET finishes, whatever its outcome.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });

                return task;
            }
        }
        #endregion
        #endregion
    }
}
