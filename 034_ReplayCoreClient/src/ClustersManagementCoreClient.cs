/*
 * Acts as the client-side proxy for the cluster management service. Each public operation either
 * runs the service method in process or sends an HTTP request under the clusters/ path, chosen by
 * DoInMemoryCalls as set in the constructor. Each operation has a blocking form and a Start form
 * that returns a Task. The read operations also have Cached forms, which pass a known ETag, return
 * a CachedResponse and always use HTTP. Each method builds a UriTemplate with encoded path values
 * for the HTTP route and a positional argument list for the in-process route, then brackets the
 * call with StartMark and EndMark on the current WebPerformanceLogger.
 */
using System;
using Replay.Profiling;
using System.Collections.Generic;
using WCFClientBase;
using Replay.Core.Contracts.Clusters;
using Replay.Core.Contracts.Agents;
using Replay.Common.Contracts.CollectionDataContracts;
using System.Collections.Specialized;
using System.Threading.Tasks;


namespace Replay.Core.Client
{
    /// <summary>
    /// Implements IClustersManagementCoreClient on top of WCFClientBase.ClientBase, handing each
    /// call to the base class's Execute and StartExecute helpers. This class only supplies the
    /// path, HTTP verb, request body and in-memory method name for each operation. The only state
    /// its methods share is what the base class holds, chiefly Uri and the two flags set below.
    /// </summary>
    public class ClustersManagementCoreClient : WCFClientBase.ClientBase, IClustersManagementCoreClient
    {
        internal ClustersManagementCoreClient(
            WCFClientBase.IClientAuthentication clientProxy,
            Uri uri,
            bool doInMemoryCalls, bool includeTimestampIntoRequest)
        : base(clientProxy, new Uri(uri, "clusters/"))
        {
            // Every non-cached method reads this flag on each call to choose between the
            // in-process route and HTTP.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes the combined clusters/ address held in Uri, not the root address given to the
        /// constructor.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }

        #region GetClusterNodes

        /// <summary>
        /// Returns the nodes for clusterAgentId as an AgentInfoCollection. It sends a GET to
        /// clusterNodes/{clusterAgentId}, or in memory calls the contract's GetClusterNodes.
        /// </summary>
        public AgentInfoCollection GetClusterNodes(
            string clusterAgentId)
        {
            UriTemplate template = new UriTemplate("clusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            // Only the HTTP route uses the encoded value. The in-memory route receives the raw
            // clusterAgentId from arguments.
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            // arguments is used only by the in-memory call. Its order must match the
            // parameter order of the service method, because values are passed by position, not by
            // name.
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            // Checked at call time, so the route follows whatever value DoInMemoryCalls holds at
            // that moment.
            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                // A new GUID tag is made only when the current logger is a
                // WebPerformanceLoggerImplementation. Any other logger gets String.Empty, so no
                // GUID is generated for it.
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The same tag is passed to EndMark after the call. The label names the contract
                // method, and the blocking, Start and Cached forms of this operation all share it.
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

                // Identifies the target by interface name and method name strings, with arguments
                // passed by position. Renaming the contract method means changing this string as
                // well.
                var result = ExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetClusterNodes", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

                // BindByName combines Uri with the template path. The GET carries no body, and the
                // response is read as an AgentInfoCollection.
                var result = ExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetClusterNodes, with the same route choice and path. It returns
        /// the started task instead of waiting for its result.
        /// </summary>
        public Task<AgentInfoCollection> StartGetClusterNodes(
            string clusterAgentId)
        {
            UriTemplate template = new UriTemplate("clusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // Same tagging rule as the blocking form: a GUID only for a
                // WebPerformanceLoggerImplementation, otherwise String.Empty.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetClusterNodes", arguments);
                // With default options ContinueWith runs EndMark once the task finishes, whether
                // it completed, faulted or was cancelled. The continuation itself is discarded, so
                // an exception thrown inside EndMark does not reach the caller.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                // The original task is returned, not the continuation, so its result and
                // exceptions come from the service call and awaiting it does not wait for EndMark.
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

                // StartExecuteServiceCall takes the same bound address and verb as the blocking
                // ExecuteServiceCall.
                var task = StartExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET");
                // Closes the mark opened above when the HTTP task finishes, by any outcome.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }

        /// <summary>
        /// Cached read of the cluster nodes. knownETag goes with the GET and the result comes back
        /// wrapped in a CachedResponse. There is no DoInMemoryCalls check, so this form uses HTTP
        /// even when in-memory calls are on.
        /// </summary>
        public CachedResponse<AgentInfoCollection> CachedGetClusterNodes(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("clusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLog = WebPerformanceLogger.Current;
            var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // Uses the same label as GetClusterNodes, so cached and uncached timings appear under
            // one name.
            performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

            // The overload that takes knownETag returns CachedResponse<AgentInfoCollection>
            // instead of the bare collection.
            var result = ExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET", knownETag);

            performanceLog.EndMark(performanceGuid);

            return result;
        }

        /// <summary>
        /// Task-returning cached read. Like CachedGetClusterNodes it has only the HTTP route and
        /// passes knownETag along with the GET.
        /// </summary>
        public Task<CachedResponse<AgentInfoCollection>> StartCachedGetClusterNodes(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("clusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetClusterNodes()");

            // The ETag is the third argument here too, so the task's result is the CachedResponse
            // rather than the collection.
            var task = StartExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET", knownETag);
            // EndMark runs when the task ends, but the caller gets the original task and never
            // waits on this continuation.
            task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

            return task;
        }
        #endregion
        #region GetReplicatedClusterNodes

        /// <summary>
        /// Same pattern as GetClusterNodes, but uses the replicatedClusterNodes/{clusterAgentId}
        /// path and the in-memory GetReplicatedClusterNodes operation.
        /// </summary>
        public AgentInfoCollection GetReplicatedClusterNodes(
            string clusterAgentId)
        {
            UriTemplate template = new UriTemplate("replicatedClusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            // The raw id is the single positional argument of the in-memory call.
            arguments.Add(clusterAgentId);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

                // The method name string differs from GetClusterNodes only in this operation name,
                // while the interface string is the same.
                var result = ExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetReplicatedClusterNodes", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

                // The HTTP route reads the response as an AgentInfoCollection, the same type as
                // the in-memory branch.
                var result = ExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetReplicatedClusterNodes, choosing its route the same way.
        /// </summary>
        public Task<AgentInfoCollection> StartGetReplicatedClusterNodes(
            string clusterAgentId)
        {
            UriTemplate template = new UriTemplate("replicatedClusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetReplicatedClusterNodes", arguments);
                // EndMark runs after the in-memory task finishes, but the returned task is the
                // original one.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

                // Same bound address and GET verb as the blocking HTTP branch.
                var task = StartExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }

        /// <summary>
        /// Cached read of the replicated nodes. It sends knownETag over HTTP only, whatever
        /// DoInMemoryCalls is set to.
        /// </summary>
        public CachedResponse<AgentInfoCollection> CachedGetReplicatedClusterNodes(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("replicatedClusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLog = WebPerformanceLogger.Current;
            var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

            // Passing knownETag selects the overload that returns a CachedResponse.
            var result = ExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET", knownETag);

            performanceLog.EndMark(performanceGuid);

            return result;
        }

        /// <summary>
        /// Task-returning cached read of the replicated nodes, with HTTP as its only route.
        /// </summary>
        public Task<CachedResponse<AgentInfoCollection>> StartCachedGetReplicatedClusterNodes(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("replicatedClusterNodes/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetReplicatedClusterNodes()");

            var task = StartExecuteServiceCall<AgentInfoCollection>(template.BindByName(Uri, values), "GET", knownETag);
            // Closes the mark when the task completes, faults or is cancelled.
            task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

            return task;
        }
        #endregion
        #region ValidateClusterProtectionAbility

        /// <summary>
        /// Sends agentDescriptor to validateClusterProtectionAbility and returns the
        /// ClusterPairingCheckResult from the service.
        /// </summary>
        public ClusterPairingCheckResult ValidateClusterProtectionAbility(
            AgentDescriptor agentDescriptor)
        {
            // The template has no placeholders, so values stays empty and BindByName just appends
            // validateClusterProtectionAbility to Uri. The descriptor goes in the request body,
            // not the path.
            UriTemplate template = new UriTemplate("validateClusterProtectionAbility");
            NameValueCollection values = new NameValueCollection();
            List<object> arguments = new List<object>();
            // The descriptor is added as an object, not encoded, because no path segment is built
            // from it.
            arguments.Add(agentDescriptor);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ValidateClusterProtectionAbility()");

                // Sends the descriptor by position as the only argument to the in-memory method.
                var result = ExecuteInMemoryServiceCall<ClusterPairingCheckResult>("Replay.Core.Contracts.Clusters.IClustersManagement", "ValidateClusterProtectionAbility", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ValidateClusterProtectionAbility()");

                // The overload with two type arguments takes the response type and the body type,
                // and here POSTs the descriptor as the body.
                var result = ExecuteServiceCall<ClusterPairingCheckResult, AgentDescriptor>(template.BindByName(Uri, values), agentDescriptor, "POST");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of ValidateClusterProtectionAbility. It sends the same descriptor as
        /// a body or as the single in-memory argument.
        /// </summary>
        public Task<ClusterPairingCheckResult> StartValidateClusterProtectionAbility(
            AgentDescriptor agentDescriptor)
        {
            UriTemplate template = new UriTemplate("validateClusterProtectionAbility");
            NameValueCollection values = new NameValueCollection();
            List<object> arguments = new List<object>();
            arguments.Add(agentDescriptor);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ValidateClusterProtectionAbility()");

                var task = StartExecuteInMemoryServiceCall<ClusterPairingCheckResult>("Replay.Core.Contracts.Clusters.IClustersManagement", "ValidateClusterProtectionAbility", arguments);
                // The mark ends when the in-memory task finishes, and the caller receives the
                // original task.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ValidateClusterProtectionAbility()");

                // Same POST with the descriptor as body, started without waiting.
                var task = StartExecuteServiceCall<ClusterPairingCheckResult, AgentDescriptor>(template.BindByName(Uri, values), agentDescriptor, "POST");
                // EndMark runs on any outcome of the POST task.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }
        #endregion
        #region AddClusterAgent

        /// <summary>
        /// Sends the AddClusterRequest to the new path and returns the AgentInfoSummary that comes
        /// back.
        /// </summary>
        public AgentInfoSummary AddClusterAgent(
            AddClusterRequest request)
        {
            // new is a literal segment, not a placeholder, so values stays empty and the address
            // is Uri plus new.
            UriTemplate template = new UriTemplate("new");
            NameValueCollection values = new NameValueCollection();
            List<object> arguments = new List<object>();
            // The request object is the only in-memory argument.
            arguments.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterAgent()");

                var result = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "AddClusterAgent", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterAgent()");

                // Uses PUT with the request as the body. AddClusterNodeAgent uses POST on its own
                // path.
                var result = ExecuteServiceCall<AgentInfoSummary, AddClusterRequest>(template.BindByName(Uri, values), request, "PUT");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of AddClusterAgent, with the same request, path and verb.
        /// </summary>
        public Task<AgentInfoSummary> StartAddClusterAgent(
            AddClusterRequest request)
        {
            UriTemplate template = new UriTemplate("new");
            NameValueCollection values = new NameValueCollection();
            List<object> arguments = new List<object>();
            arguments.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterAgent()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "AddClusterAgent", arguments);
                // EndMark runs once the in-memory task ends. The returned task is not the
                // continuation.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterAgent()");

                // Starts the PUT with the request as the body.
                var task = StartExecuteServiceCall<AgentInfoSummary, AddClusterRequest>(template.BindByName(Uri, values), request, "PUT");
                // Closes the mark when the PUT task finishes by any outcome.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }
        #endregion
        #region AddClusterNodeAgent

        /// <summary>
        /// Adds a node under cluster clusterId. The id goes in the path and nodeRequest in the POST
        /// body, and the result is an AgentInfoSummary.
        /// </summary>
        public AgentInfoSummary AddClusterNodeAgent(
            string clusterId,
            AddAgentRequest nodeRequest)
        {
            // With clusterId c1 the bound address is Uri plus c1/nodes/new, using the encoded form
            // of c1.
            UriTemplate template = new UriTemplate("{clusterId}/nodes/new");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterId", ParameterEncoder.Encode(clusterId));
            List<object> arguments = new List<object>();
            // clusterId first, then nodeRequest: the in-memory call matches by position, so
            // swapping these two lines would put the request where the id is expected.
            arguments.Add(clusterId);
            arguments.Add(nodeRequest);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterNodeAgent()");

                // The in-memory call receives both values, while the HTTP route splits them
                // between the path and the body.
                var result = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "AddClusterNodeAgent", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterNodeAgent()");

                // Only nodeRequest is the body. clusterId reaches the service through the bound
                // path.
                var result = ExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, values), nodeRequest, "POST");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of AddClusterNodeAgent, with the same split of id and request
        /// between the routes.
        /// </summary>
        public Task<AgentInfoSummary> StartAddClusterNodeAgent(
            string clusterId,
            AddAgentRequest nodeRequest)
        {
            UriTemplate template = new UriTemplate("{clusterId}/nodes/new");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterId", ParameterEncoder.Encode(clusterId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterId);
            // Keep this after clusterId to preserve the positional order the in-memory call relies
            // on.
            arguments.Add(nodeRequest);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterNodeAgent()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "AddClusterNodeAgent", arguments);
                // The continuation closes the mark once the task is done, whatever its outcome.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.AddClusterNodeAgent()");

                // Starts the POST with nodeRequest as the body and clusterId already bound into
                // the path.
                var task = StartExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, values), nodeRequest, "POST");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }
        #endregion
        #region ConvertClusterNodeToAgent

        /// <summary>
        /// POSTs with no body to {clusterNodeId}/convertToAgent. The id in the path is the only
        /// input, and the result is an AgentInfoSummary.
        /// </summary>
        public AgentInfoSummary ConvertClusterNodeToAgent(
            string clusterNodeId)
        {
            // The placeholder is the first segment, so the address is Uri plus the encoded node id
            // plus /convertToAgent.
            UriTemplate template = new UriTemplate("{clusterNodeId}/convertToAgent");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterNodeId", ParameterEncoder.Encode(clusterNodeId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterNodeId);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertClusterNodeToAgent()");

                // The in-memory call gets the raw clusterNodeId as its single argument.
                var result = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "ConvertClusterNodeToAgent", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertClusterNodeToAgent()");

                // The overload without a body type sends the POST with only the bound address.
                var result = ExecuteServiceCall<AgentInfoSummary>(template.BindByName(Uri, values), "POST");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of ConvertClusterNodeToAgent, with the same path and bodiless POST.
        /// </summary>
        public Task<AgentInfoSummary> StartConvertClusterNodeToAgent(
            string clusterNodeId)
        {
            UriTemplate template = new UriTemplate("{clusterNodeId}/convertToAgent");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterNodeId", ParameterEncoder.Encode(clusterNodeId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterNodeId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertClusterNodeToAgent()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "ConvertClusterNodeToAgent", arguments);
                // Ends the mark after the in-memory task, on success, fault or cancellation.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertClusterNodeToAgent()");

                // Starts the bodiless POST to the bound convertToAgent address.
                var task = StartExecuteServiceCall<AgentInfoSummary>(template.BindByName(Uri, values), "POST");
                // The caller gets the original task and does not wait on this continuation.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }
        #endregion
        #region ConvertAgentToClusterNode

        /// <summary>
        /// Mirrors ConvertClusterNodeToAgent with the agentId placeholder and the convertToNode
        /// segment. It sends a bodiless POST and returns an AgentInfoSummary.
        /// </summary>
        public AgentInfoSummary ConvertAgentToClusterNode(
            string agentId)
        {
            // The address is Uri plus the encoded agentId plus /convertToNode, with the id
            // directly under clusters/.
            UriTemplate template = new UriTemplate("{agentId}/convertToNode");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> arguments = new List<object>();
            arguments.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertAgentToClusterNode()");

                // The raw agentId is the single positional argument.
                var result = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "ConvertAgentToClusterNode", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertAgentToClusterNode()");

                // No request body. The id travels only in the path.
                var result = ExecuteServiceCall<AgentInfoSummary>(template.BindByName(Uri, values), "POST");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of ConvertAgentToClusterNode, choosing its route per call from
        /// DoInMemoryCalls.
        /// </summary>
        public Task<AgentInfoSummary> StartConvertAgentToClusterNode(
            string agentId)
        {
            UriTemplate template = new UriTemplate("{agentId}/convertToNode");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> arguments = new List<object>();
            arguments.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertAgentToClusterNode()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Clusters.IClustersManagement", "ConvertAgentToClusterNode", arguments);
                // Ends the mark when the in-memory task completes by any outcome.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.ConvertAgentToClusterNode()");

                // Starts the bodiless POST to the bound convertToNode address.
                var task = StartExecuteServiceCall<AgentInfoSummary>(template.BindByName(Uri, values), "POST");
                // Exceptions from EndMark stay inside this discarded continuation.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }
        #endregion
        #region GetRecommendedClusterRepositoryIds

        /// <summary>
        /// Returns a GuidCollection from recommendedRepositories/{clusterAgentId}, or from the
        /// in-memory operation of the same name.
        /// </summary>
        public GuidCollection GetRecommendedClusterRepositoryIds(
            string clusterAgentId)
        {
            // Binds to Uri plus recommendedRepositories/ and the encoded clusterAgentId.
            UriTemplate template = new UriTemplate("recommendedRepositories/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            if (DoInMemoryCalls)
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

                // The in-memory result is typed as GuidCollection, the same as the HTTP branch.
                var result = ExecuteInMemoryServiceCall<GuidCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetRecommendedClusterRepositoryIds", arguments);

                performanceLog.EndMark(performanceGuid);

                return result;
            }
            else
            {
                var performanceLog = WebPerformanceLogger.Current;
                var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

                // A plain GET with no body, with the response read as a GuidCollection.
                var result = ExecuteServiceCall<GuidCollection>(template.BindByName(Uri, values), "GET");

                performanceLog.EndMark(performanceGuid);

                return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetRecommendedClusterRepositoryIds, choosing its route the same
        /// way.
        /// </summary>
        public Task<GuidCollection> StartGetRecommendedClusterRepositoryIds(
            string clusterAgentId)
        {
            UriTemplate template = new UriTemplate("recommendedRepositories/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

                var task = StartExecuteInMemoryServiceCall<GuidCollection>("Replay.Core.Contracts.Clusters.IClustersManagement", "GetRecommendedClusterRepositoryIds", arguments);
                // Closes the mark once the in-memory task finishes.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return ;});

                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

                // Starts the GET to the bound address without waiting for it.
                var task = StartExecuteServiceCall<GuidCollection>(template.BindByName(Uri, values), "GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

                return task;
            }
        }

        /// <summary>
        /// Cached read of the recommended repository ids over HTTP only, sending knownETag with the
        /// GET and returning a CachedResponse.
        /// </summary>
        public CachedResponse<GuidCollection> CachedGetRecommendedClusterRepositoryIds(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("recommendedRepositories/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLog = WebPerformanceLogger.Current;
            var performanceGuid = performanceLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // Shares its label with the uncached form, so both are timed under one name.
            performanceLog.StartMark(performanceGuid, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

            // The ETag overload wraps the GuidCollection in a CachedResponse.
            var result = ExecuteServiceCall<GuidCollection>(template.BindByName(Uri, values), "GET", knownETag);

            performanceLog.EndMark(performanceGuid);

            return result;
        }

        /// <summary>
        /// Task-returning cached read. It has no in-memory branch and passes knownETag along with
        /// the GET.
        /// </summary>
        public Task<CachedResponse<GuidCollection>> StartCachedGetRecommendedClusterRepositoryIds(
            string clusterAgentId,
            string knownETag)
        {
            UriTemplate template = new UriTemplate("recommendedRepositories/{clusterAgentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("clusterAgentId", ParameterEncoder.Encode(clusterAgentId));
            List<object> arguments = new List<object>();
            arguments.Add(clusterAgentId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Clusters.IClustersManagement.GetRecommendedClusterRepositoryIds()");

            var task = StartExecuteServiceCall<GuidCollection>(template.BindByName(Uri, values), "GET", knownETag);
            // EndMark runs once the task ends, whatever its outcome, in a continuation that is not
            // returned.
            task.ContinueWith(t => { performanceLogger.EndMark(tag); return; });

            // The caller awaits the original task, whose result is the CachedResponse.
            return task;
        }
        #endregion
    }
}
