/*
 * Forwards the replication management service's pairing-request and replicated-agent operations,
 * in synchronous and Task-returning forms, either to an in-process service or over HTTP. Each
 * method builds a relative URI template with encoded arguments and a positional list of the raw
 * arguments. Apart from the two cached GetPendingPairingRequest methods, which always use HTTP,
 * each method then branches on DoInMemoryCalls. In-memory calls name the contract interface and
 * operation and pass the raw arguments. Remote calls bind the template onto the base Uri and send
 * GET, POST, PUT or DELETE, with a body where there is one. Every call is bracketed by StartMark
 * and EndMark on the current WebPerformanceLogger under a per-call tag, and Task-returning methods
 * end the mark in a continuation and return the original task.
 */
using System;
using System.Threading.Tasks;

using Replay.Core.Contracts.Agents;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Represents the WCF client for the ReplicationManagement service.
    /// </summary>
    public partial class ReplicationManagementCoreClient : ClientBase, IReplicationManagementCoreClient
    {
        /// <inheritdoc />
        public Task<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest> StartGetPendingPairingRequest(string requestId)
        {
            // The template is relative, and BindByName later resolves it against the client's base
            // Uri, so one relative path serves whatever endpoint Uri points at.
            var template = new UriTemplate("requests/pairing/pending/{requestId}");
            // Keys must match the template's variable names because BindByName looks values up by
            // name. Values pass through ParameterEncoder.Encode first, while the positional list
            // below keeps the raw requestId, so the two transports receive different forms of the
            // same argument.
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            // Positional order follows this method's parameter list and is what the in-memory call
            // receives in place of a URI.
            var posParams = new System.Collections.Generic.List<object>() { requestId };

            // DoInMemoryCalls picks the transport. Both branches log under the same mark label, so
            // in-process and HTTP timings of one operation are recorded under one name.
            if (DoInMemoryCalls)
            {
                // The logger is read once into a local, so the continuation below ends the mark on
                // the same instance even if WebPerformanceLogger.Current changes before the task
                // finishes.
                var logger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh Guid string as its tag,
                // so each call to that logger carries its own tag even when the same operation
                // runs several times at once. Any other logger receives String.Empty and no Guid
                // is generated.
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The label names the contract operation rather than this client method, so the
                // Start, Cached and synchronous variants all log under GetPendingPairingRequest.
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()");
                {
                    // The in-memory call identifies its target by the interface's full name plus
                    // the operation name and passes posParams positionally. The generic argument
                    // fixes the task's result type.
                    var task = StartExecuteInMemoryServiceCall<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetPendingPairingRequest", posParams);
                    // ContinueWith with default options runs once the task completes in any state,
                    // so the mark is closed on success, fault or cancellation alike. The
                    // continuation task itself is discarded.
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    // The original task is returned rather than the continuation. A caller
                    // therefore observes the service call's own result or exception, and EndMark
                    // may still be pending when the caller resumes.
                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()");
                {
                    // If the encoded requestId is r, the bound address is the base Uri followed by
                    // requests/pairing/pending/r, fetched with GET.
                    var task = StartExecuteServiceCall<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public CachedResponse<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest> CachedGetPendingPairingRequest(string requestId, string knownETag)
        {
            // This method uses the same pending-request path as StartGetPendingPairingRequest but
            // has no DoInMemoryCalls branch, so it always goes over HTTP even when in-memory calls
            // are enabled.
            var template = new UriTemplate("requests/pairing/pending/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId };
            // The mark is opened and closed synchronously around the blocking call, with no task
            // continuation involved.
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()");
            {
                // knownETag is passed as a third argument alongside the bound URI and the GET
                // verb, and the CachedResponse wrapper that comes back is returned to the caller
                // unchanged.
                var response = ExecuteServiceCall<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest>(template.BindByName(Uri, parameters), "GET", knownETag);
                // EndMark runs only when ExecuteServiceCall returns without throwing; an exception
                // propagates out of the method before this line.
                logger.EndMark(tag);
                return response;
            }
        }

        /// <inheritdoc />
        public Task<CachedResponse<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest>> StartCachedGetPendingPairingRequest(string requestId, string knownETag)
        {
            // This is the asynchronous form of CachedGetPendingPairingRequest and, like it, always
            // binds the template to Uri with no in-memory branch.
            var template = new UriTemplate("requests/pairing/pending/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId };

            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()");

            {
                // The task's result is the CachedResponse wrapper from the GET with knownETag. The
                // continuation only closes the mark, and the original task is what the caller
                // awaits.
                var task = StartExecuteServiceCall<Core.Contracts.Replication.Pairing.PendingReplicationPairingRequest>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith(t =>
                {
                    logger.EndMark(tag);
                }); return task;
            }
        }

        /// <inheritdoc />
        public void RespondToPairingRequest(string requestId, Core.Contracts.Replication.Pairing.PendingReplicationPairingResponse response)
        {
            // Responding posts to requests/pairing/{requestId}, without the pending segment that
            // the read methods above use.
            var template = new UriTemplate("requests/pairing/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            // The response object is the second positional argument for the in-memory call, while
            // the remote branch sends it as the request body instead of placing it in the URI.
            var posParams = new System.Collections.Generic.List<object>() { requestId, response };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToPairingRequest()");
                {
                    // The in-memory call runs to completion before the mark ends, and no result is
                    // read back.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RespondToPairingRequest", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToPairingRequest()");
                {
                    // The response goes in the body of a POST, and the URI carries only the
                    // encoded requestId.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), response, "POST");
                    logger.EndMark(tag);
                }            }
        }

        /// <inheritdoc />
        public Task StartRespondToPairingRequest(string requestId, Core.Contracts.Replication.Pairing.PendingReplicationPairingResponse response)
        {
            // This is the Task-returning twin of RespondToPairingRequest, with the same URI,
            // arguments and label; the mark is closed by a continuation instead of inline.
            var template = new UriTemplate("requests/pairing/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId, response };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToPairingRequest()");
                {
                    // The non-generic in-memory call is used here, so the returned task signals
                    // completion only and carries no value.
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RespondToPairingRequest", posParams);
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToPairingRequest()");
                {
                    // This sends the same POST as the synchronous version. The returned task may
                    // complete before or after EndMark has run, because the two are not chained
                    // for the caller.
                    var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), response, "POST");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public void RespondToAddAgentsByRequest(string requestId, Core.Contracts.Replication.Pairing.PendingReplicationAgents response)
        {
            // Adding the agents segment sends agent lists for a request to
            // requests/pairing/{requestId}/agents rather than to the plain pairing response
            // endpoint.
            var template = new UriTemplate("requests/pairing/{requestId}/agents");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId, response };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToAddAgentsByRequest()");
                {
                    // posParams holds requestId followed by the PendingReplicationAgents object,
                    // in the order of this method's parameters.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RespondToAddAgentsByRequest", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToAddAgentsByRequest()");
                {
                    // The agents object travels as the POST body; if the encoded id is r, the
                    // target is Uri plus requests/pairing/r/agents.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), response, "POST");
                    logger.EndMark(tag);
                }            }
        }

        /// <inheritdoc />
        public Task StartRespondToAddAgentsByRequest(string requestId, Core.Contracts.Replication.Pairing.PendingReplicationAgents response)
        {
            // This is the Task-returning twin of RespondToAddAgentsByRequest and shares its URI,
            // body and operation label.
            var template = new UriTemplate("requests/pairing/{requestId}/agents");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId, response };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToAddAgentsByRequest()");
                {
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "RespondToAddAgentsByRequest", posParams);
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RespondToAddAgentsByRequest()");
                {
                    // The continuation only ends the mark, so callers awaiting the returned task
                    // see the POST's outcome directly.
                    var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), response, "POST");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public void IgnorePairingRequest(string requestId)
        {
            // Ignoring a request is a DELETE on requests/{requestId}, a shorter path than the
            // pairing endpoints, and sends no body.
            var template = new UriTemplate("requests/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.IgnorePairingRequest()");
                {
                    // Only the raw requestId is passed to the in-memory operation.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "IgnorePairingRequest", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.IgnorePairingRequest()");
                {
                    // The DELETE overload used here takes just the bound URI and the verb, with no
                    // body argument.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    logger.EndMark(tag);
                }            }
        }

        /// <inheritdoc />
        public Task StartIgnorePairingRequest(string requestId)
        {
            // This is the asynchronous form of IgnorePairingRequest, with the same path, verb and
            // label.
            var template = new UriTemplate("requests/{requestId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "requestId", ParameterEncoder.Encode(requestId) }};
            var posParams = new System.Collections.Generic.List<object>() { requestId };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.IgnorePairingRequest()");
                {
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "IgnorePairingRequest", posParams);
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.IgnorePairingRequest()");
                {
                    // The DELETE task itself is returned, and the mark closes in a continuation
                    // whatever that task's outcome.
                    var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public void DeleteAgentFromMaster(string coreId, string agentId, string deleteRecoveryPoints)
        {
            // deleteRecoveryPoints is a query variable, so UriTemplate binds it into the query
            // string rather than the path. With encoded values c, a and d, the result under Uri is
            // masters/c/replicatedagents/a/?deleteRecoveryPoints=d.
            var template = new UriTemplate("masters/{coreId}/replicatedagents/{agentId}/?deleteRecoveryPoints={deleteRecoveryPoints}");
            // All three values are encoded before binding. deleteRecoveryPoints is typed as a
            // string, so whatever text the caller supplies is encoded and placed in the query
            // string as given.
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "coreId", ParameterEncoder.Encode(coreId) }, { "agentId", ParameterEncoder.Encode(agentId) }, { "deleteRecoveryPoints", ParameterEncoder.Encode(deleteRecoveryPoints) }};
            var posParams = new System.Collections.Generic.List<object>() { coreId, agentId, deleteRecoveryPoints };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromMaster()");
                {
                    // The in-memory call receives the three raw strings in parameter order:
                    // coreId, agentId, deleteRecoveryPoints.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteAgentFromMaster", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromMaster()");
                {
                    // The option travels only in the query string, and the DELETE itself has no
                    // body.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    logger.EndMark(tag);
                }            }
        }

        /// <inheritdoc />
        public Task StartDeleteAgentFromMaster(string coreId, string agentId, string deleteRecoveryPoints)
        {
            // This is the Task-returning twin of DeleteAgentFromMaster and uses the same
            // query-string template.
            var template = new UriTemplate("masters/{coreId}/replicatedagents/{agentId}/?deleteRecoveryPoints={deleteRecoveryPoints}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "coreId", ParameterEncoder.Encode(coreId) }, { "agentId", ParameterEncoder.Encode(agentId) }, { "deleteRecoveryPoints", ParameterEncoder.Encode(deleteRecoveryPoints) }};
            var posParams = new System.Collections.Generic.List<object>() { coreId, agentId, deleteRecoveryPoints };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromMaster()");
                {
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteAgentFromMaster", posParams);
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromMaster()");
                {
                    var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public void DeleteAgentFromSlave(string coreId, string agentId)
        {
            // Removal on this side uses the slaves prefix and takes no deleteRecoveryPoints
            // option, unlike DeleteAgentFromMaster.
            var template = new UriTemplate("slaves/{coreId}/replicatedagents/{agentId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "coreId", ParameterEncoder.Encode(coreId) }, { "agentId", ParameterEncoder.Encode(agentId) }};
            var posParams = new System.Collections.Generic.List<object>() { coreId, agentId };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromSlave()");
                {
                    // coreId and then agentId are passed positionally to the in-memory operation.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteAgentFromSlave", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromSlave()");
                {
                    // With encoded values c and a, the DELETE goes to Uri plus
                    // slaves/c/replicatedagents/a.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    logger.EndMark(tag);
                }            }
        }

        /// <inheritdoc />
        public Task StartDeleteAgentFromSlave(string coreId, string agentId)
        {
            // This is the asynchronous form of DeleteAgentFromSlave, with the same path and verb.
            var template = new UriTemplate("slaves/{coreId}/replicatedagents/{agentId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "coreId", ParameterEncoder.Encode(coreId) }, { "agentId", ParameterEncoder.Encode(agentId) }};
            var posParams = new System.Collections.Generic.List<object>() { coreId, agentId };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromSlave()");
                {
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteAgentFromSlave", posParams);
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    });

                    return task;
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteAgentFromSlave()");
                {
                    // The continuation closes the mark after the DELETE completes in any state,
                    // and the original task is returned to the caller.
                    var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                    task.ContinueWith(t =>
                    {
                        logger.EndMark(tag);
                    }); return task;
                }
            }
        }

        /// <inheritdoc />
        public void SetAgentReplicationSettings(string agentId, Core.Contracts.Replication.AgentReplicationSettings replicationSettings)
        {
            // Settings are written with PUT to agents/{agentId}, keyed only by the agent id.
            var template = new UriTemplate("agents/{agentId}");
            var parameters = new System.Collections.Specialized.NameValueCollection() {{ "agentId", ParameterEncoder.Encode(agentId) }};
            // The settings object is the second positional argument for the in-memory call and the
            // request body for the remote one.
            var posParams = new System.Collections.Generic.List<object>() { agentId, replicationSettings };

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
                {
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationSettings", posParams);
                    logger.EndMark(tag);
                }
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
                {
                    // The whole AgentReplicationSettings object is sent as the PUT body, and
                    // EndMark follows only a normal return from the call.
                    ExecuteServiceCall(template.BindByName(Uri, parameters), replicationSettings, "PUT");
                    logger.EndMark(tag);
                }            }
        }
    }
}
