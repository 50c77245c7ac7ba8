/*
 * Client calls for the replication management service that page through and count a remote agent's
 * recovery points, and that send pairing requests, pairing demands and add-agents requests. Each
 * method fills a URI template with encoded path values and opens a performance mark. It then
 * either runs the call in memory, by contract interface name, method name and raw argument list,
 * or sends it over HTTP through the base-class helpers. The mark closes when the result is
 * available. The ETag-based Cached variants skip the DoInMemoryCalls check and always go over
 * HTTP.
 */
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Core.Client
{
    public partial class ReplicationManagementCoreClient : ClientBase,
        IReplicationManagementCoreClient
    {
        /// <summary>
        /// Blocking call that returns one page of recovery point summaries for the given agent on
        /// the given core. skipCount and maxCount arrive as strings and are placed into the path as
        /// they are.
        /// </summary>
        public RecoveryPointSummaryInfoCollection SelectRangeRemoteAgentsRecoveryPoints(string coreId, string agentId, string skipCount, string maxCount)
        {
            // With skipCount "20" and maxCount "10", the bound path ends in
            // "/skipCount/20/maxCount/10/recoveryPoints", resolved against the client's Uri. Each
            // placeholder name here must match a key added to parameters below.
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/skipCount/{skipCount}/maxCount/{maxCount}/recoveryPoints");
            var parameters = new NameValueCollection();
            // Only the HTTP path uses these encoded values. The in-memory path gets the raw
            // strings from the arguments list.
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            parameters.Add("skipCount", ParameterEncoder.Encode(skipCount));
            parameters.Add("maxCount", ParameterEncoder.Encode(maxCount));
            // Raw values in the same order as this method's parameters, handed to the in-memory
            // dispatcher when DoInMemoryCalls is set.
            var arguments = new List<object> { coreId, agentId, skipCount, maxCount };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            // A fresh GUID mark id is created only when the current logger is the concrete
            // WebPerformanceLoggerImplementation. Any other logger gets the empty string.
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The label names the contract operation rather than this client method, so the plain,
            // Start and Cached variants all record under the same label.
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SelectRangeRemoteAgentsRecoveryPoints()");
            // DoInMemoryCalls picks the route: in memory by interface and operation name, or an
            // HTTP GET to the bound URI.
            RecoveryPointSummaryInfoCollection result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "SelectRangeRemoteAgentsRecoveryPoints", arguments)
                : ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(template.BindByName(Uri, parameters), "GET");
            // The mark is closed only after the result has come back, so the recorded span covers
            // the whole call.
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous form of SelectRangeRemoteAgentsRecoveryPoints. It builds the same route and
        /// arguments, but returns a task at once instead of blocking.
        /// </summary>
        public Task<RecoveryPointSummaryInfoCollection> StartSelectRangeRemoteAgentsRecoveryPoints(string coreId, string agentId, string skipCount, string maxCount)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/skipCount/{skipCount}/maxCount/{maxCount}/recoveryPoints");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            parameters.Add("skipCount", ParameterEncoder.Encode(skipCount));
            parameters.Add("maxCount", ParameterEncoder.Encode(maxCount));
            var arguments = new List<object> { coreId, agentId, skipCount, maxCount };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SelectRangeRemoteAgentsRecoveryPoints()");
            Task<RecoveryPointSummaryInfoCollection> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "SelectRangeRemoteAgentsRecoveryPoints", arguments)
                : StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(template.BindByName(Uri, parameters), "GET");
            // By default the continuation runs whether the task completes, faults or is cancelled,
            // so the mark is closed in each case. The caller gets the original task, not the
            // continuation, so awaiting it does not wait for EndMark.
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// Conditional GET form. knownETag is passed to the HTTP helper, which wraps the outcome in
        /// a CachedResponse. No arguments list is built because this variant has no in-memory
        /// route.
        /// </summary>
        public CachedResponse<RecoveryPointSummaryInfoCollection> CachedSelectRangeRemoteAgentsRecoveryPoints(string coreId, string agentId, string skipCount, string maxCount, string knownETag)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/skipCount/{skipCount}/maxCount/{maxCount}/recoveryPoints");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            parameters.Add("skipCount", ParameterEncoder.Encode(skipCount));
            parameters.Add("maxCount", ParameterEncoder.Encode(maxCount));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SelectRangeRemoteAgentsRecoveryPoints()");
            // This runs over HTTP even when DoInMemoryCalls is set, because there is no in-memory
            // overload that takes an ETag.
            CachedResponse<RecoveryPointSummaryInfoCollection> result = ExecuteServiceCall<RecoveryPointSummaryInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous form of the cached page query. It returns the task for a CachedResponse
        /// without waiting for it.
        /// </summary>
        public Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedSelectRangeRemoteAgentsRecoveryPoints(string coreId, string agentId, string skipCount, string maxCount, string knownETag)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/skipCount/{skipCount}/maxCount/{maxCount}/recoveryPoints");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            parameters.Add("skipCount", ParameterEncoder.Encode(skipCount));
            parameters.Add("maxCount", ParameterEncoder.Encode(maxCount));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SelectRangeRemoteAgentsRecoveryPoints()");
            Task<CachedResponse<RecoveryPointSummaryInfoCollection>> task = StartExecuteServiceCall<RecoveryPointSummaryInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            // The mark ends when the cached request's task finishes, whatever its outcome.
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// Returns the total number of recovery points for the agent, so a caller can size the
        /// skipCount and maxCount pages asked for above.
        /// </summary>
        public int GetCountRemoteAgentsRecoveryPoints(string coreId, string agentId)
        {
            // The count route has no paging segments. Only coreId and agentid are bound.
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/recoveryPointsCount");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            var arguments = new List<object> { coreId, agentId };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCountRemoteAgentsRecoveryPoints()");
            // The in-memory branch gets the raw coreId and agentId. The HTTP branch gets them
            // encoded inside the URI.
            int result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCountRemoteAgentsRecoveryPoints", arguments)
                : ExecuteServiceCall<int>(template.BindByName(Uri, parameters), "GET");
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous form of the count query. The result is a Task&lt;int&gt; that finishes when
        /// the chosen route returns.
        /// </summary>
        public Task<int> StartGetCountRemoteAgentsRecoveryPoints(string coreId, string agentId)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/recoveryPointsCount");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));
            var arguments = new List<object> { coreId, agentId };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCountRemoteAgentsRecoveryPoints()");
            Task<int> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCountRemoteAgentsRecoveryPoints", arguments)
                : StartExecuteServiceCall<int>(template.BindByName(Uri, parameters), "GET");
            // Ending the mark in a continuation keeps this method from blocking while still timing
            // the whole request.
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// Cached count query. knownETag travels with the GET, and the result comes back wrapped in
        /// a CachedResponse&lt;int&gt;.
        /// </summary>
        public CachedResponse<int> CachedGetCountRemoteAgentsRecoveryPoints(string coreId, string agentId, string knownETag)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/recoveryPointsCount");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCountRemoteAgentsRecoveryPoints()");
            // HTTP only, as with the other cached variant.
            CachedResponse<int> result = ExecuteServiceCall<int>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous cached count query that returns the pending CachedResponse task.
        /// </summary>
        public Task<CachedResponse<int>> StartCachedGetCountRemoteAgentsRecoveryPoints(string coreId, string agentId, string knownETag)
        {
            var template = new UriTemplate("cores/{coreId}/agents/{agentid}/recoveryPointsCount");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentid", ParameterEncoder.Encode(agentId));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCountRemoteAgentsRecoveryPoints()");
            Task<CachedResponse<int>> task = StartExecuteServiceCall<int>(template.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// Sends a pairing request descriptor and returns the Guid the service produces for it.
        /// </summary>
        public Guid RequestPairing(RemoteCoreReplicationPairingRequest descriptor)
        {
            var template = new UriTemplate("cores/pairing/request");
            // The route has no placeholders, but BindByName still needs a collection, so an empty
            // one is passed.
            var parameters = new NameValueCollection();
            // The descriptor is the only in-memory argument. Over HTTP it is sent as the POST body
            // instead of in the path.
            var arguments = new List<object> { descriptor };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestPairing()");
            // The HTTP helper used here takes a request body type as its second generic argument,
            // so the descriptor is serialized and POSTed.
            Guid result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "RequestPairing", arguments)
                : ExecuteServiceCall<Guid, RemoteCoreReplicationPairingRequest>(template.BindByName(Uri, parameters), descriptor, "POST");
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous pairing request. It uses the same route and body as RequestPairing and
        /// returns a Task&lt;Guid&gt;.
        /// </summary>
        public Task<Guid> StartRequestPairing(RemoteCoreReplicationPairingRequest descriptor)
        {
            var template = new UriTemplate("cores/pairing/request");
            var parameters = new NameValueCollection();
            var arguments = new List<object> { descriptor };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.RequestPairing()");
            Task<Guid> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "RequestPairing", arguments)
                : StartExecuteServiceCall<Guid, RemoteCoreReplicationPairingRequest>(template.BindByName(Uri, parameters), descriptor, "POST");
            // The mark closes when the pairing task finishes, on success or failure alike.
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// POSTs an AddAgentsRequest to the given core and returns the Guid from the response.
        /// coreId goes in the path, and the request object goes in the body.
        /// </summary>
        public Guid AddAgentsByRequest(string coreId, AddAgentsRequest addAgentsRequest)
        {
            var template = new UriTemplate("cores/{coreId}/agents/request");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            // The in-memory call gets both coreId and the request object in parameter order, while
            // HTTP splits them between path and body.
            var arguments = new List<object> { coreId, addAgentsRequest };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByRequest()");
            Guid result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "AddAgentsByRequest", arguments)
                : ExecuteServiceCall<Guid, AddAgentsRequest>(template.BindByName(Uri, parameters), addAgentsRequest, "POST");
            logger.EndMark(markId);
            return result;
        }

        /// <summary>
        /// Asynchronous add-agents request, returning the Guid once the POST or in-memory call
        /// completes.
        /// </summary>
        public Task<Guid> StartAddAgentsByRequest(string coreId, AddAgentsRequest addAgentsRequest)
        {
            var template = new UriTemplate("cores/{coreId}/agents/request");
            var parameters = new NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            var arguments = new List<object> { coreId, addAgentsRequest };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByRequest()");
            Task<Guid> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "AddAgentsByRequest", arguments)
                : StartExecuteServiceCall<Guid, AddAgentsRequest>(template.BindByName(Uri, parameters), addAgentsRequest, "POST");
            task.ContinueWith(t => logger.EndMark(markId));
            return task;
        }

        /// <summary>
        /// Has the same shape as RequestPairing, but posts a RemoteCoreReplicationPairingDemand to
        /// the "demand" route and records under the DemandPairing label.
        /// </summary>
        public Guid DemandPairing(RemoteCoreReplicationPairingDemand descriptor)
        {
            var template = new UriTemplate("cores/pairing/demand");
            var parameters = new NameValueCollection();
            var arguments = new List<object> { descriptor };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DemandPairing()");
            // As in RequestPairing, the in-memory branch passes the descriptor in the arguments
            // list, and the HTTP branch posts it as the body.
            Guid result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "DemandPairing", arguments)
                : ExecuteServiceCall<Guid, RemoteCoreReplicationPairingDemand>(template.BindByName(Uri, parameters), descriptor, "POST");
            logger.EndMark(markId);
            return result;
        }
    }
}
