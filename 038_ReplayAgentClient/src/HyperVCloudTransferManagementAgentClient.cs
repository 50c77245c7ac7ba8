/*
 * Client for a Hyper-V cloud transfer service: connecting a snapshot set to the cloud, starting
 * per-volume transfers, taking and deleting snapshots, keeping the session alive and reading
 * transfer progress. Each operation has a blocking form and a Task-returning "Start" form that
 * share the same route and label. Each builds a route from a UriTemplate bound against the base
 * Uri, which the constructor extends with "hypervCloudTransfer/". Depending on DoInMemoryCalls, it
 * then dispatches by service and method name with the raw arguments, or sends an HTTP request.
 * Every call is bracketed by a performance mark from StartMark: blocking forms end it after the
 * call returns, and async forms end it in a continuation.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using Replay.Agent.Contracts.HyperV.Transfer;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Profiling;
    using WCFClientBase;

    /// <summary>
    /// Base-class helpers do the transport work; this class only chooses the route, the HTTP verb,
    /// the body and the in-memory method name.
    /// </summary>
    public class HyperVCloudTransferManagementAgentClient : WCFClientBase.ClientBase, IHyperVCloudTransferManagementAgentClient
    {
        /// <summary>
        /// Serves both as the in-memory dispatch key and as the prefix of every performance mark
        /// label.
        /// </summary>
        private const string ServiceName = "Replay.Agent.Contracts.HyperV.Transfer.IHyperVCloudTransferManagement";

        internal HyperVCloudTransferManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "hypervCloudTransfer/"))
        {
            // These flags are read on every call, so one instance always uses the same transport
            // and the same request options.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the already-extended base Uri, so the reset targets the same address that the
            // templates bind against.
            ResetConnection(base.Uri);
        }

        public void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud");
            var parameters = new NameValueCollection();
            // Only the URI carries the encoded id; the argument list below keeps the raw value, so
            // the in-memory path never sees the encoding.
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            // Holds the values in the same order as this method's parameters.
            var arguments = new List<object> { snapshotSetId, connectionInfo };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            // The label "ConnectToCloud" is shared with StartConnectToCloud, so both forms are
            // logged as one operation.
            string tag = StartMark(logger, "ConnectToCloud");
            if (DoInMemoryCalls)
            {
                ExecuteInMemoryServiceCall(ServiceName, "ConnectToCloud", arguments);
            }
            else
            {
                // Only connectionInfo is sent as the POST body; the snapshot set id travels solely
                // in the path.
                ExecuteServiceCall<CloudConnectionParameters>(template.BindByName(base.Uri, parameters), connectionInfo, "POST");
            }
            logger.EndMark(tag);
        }

        public Task StartConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var arguments = new List<object> { snapshotSetId, connectionInfo };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "ConnectToCloud");
            // The task returned by either branch is the one handed back to the caller; nothing
            // here awaits it.
            Task task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall(ServiceName, "ConnectToCloud", arguments)
                : StartExecuteServiceCall<CloudConnectionParameters>(template.BindByName(base.Uri, parameters), connectionInfo, "POST");
            // The mark ends when the task finishes, whether it succeeds, faults or is cancelled.
            return EndMarkOnCompletion(task, logger, tag);
        }

        public void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            // Both path segments are encoded separately, so a volume name containing "/" or other
            // reserved characters stays within its own segment.
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var arguments = new List<object> { snapshotSetId, volumeName, transferInfo };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "StartDataTransfer");
            if (DoInMemoryCalls)
            {
                ExecuteInMemoryServiceCall(ServiceName, "StartDataTransfer", arguments);
            }
            else
            {
                // The snapshot and volume identify the target through the URI, and transferInfo is
                // the whole POST body.
                ExecuteServiceCall<CloudVolumeTransferParameters>(template.BindByName(base.Uri, parameters), transferInfo, "POST");
            }
            logger.EndMark(tag);
        }

        public Task StartStartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var arguments = new List<object> { snapshotSetId, volumeName, transferInfo };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "StartDataTransfer");
            Task task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall(ServiceName, "StartDataTransfer", arguments)
                : StartExecuteServiceCall<CloudVolumeTransferParameters>(template.BindByName(base.Uri, parameters), transferInfo, "POST");
            return EndMarkOnCompletion(task, logger, tag);
        }

        public TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request)
        {
            // This route takes no variables, so binding with an empty collection yields the base
            // Uri plus "snapshotsHyperv".
            var template = new UriTemplate("snapshotsHyperv");
            var parameters = new NameValueCollection();
            var arguments = new List<object> { request };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "TakeSnapshot");
            // Both branches return a typed TakeSnapshotHyperVResponse; the HTTP overload takes the
            // response and request types in that order.
            TakeSnapshotHyperVResponse response = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>(ServiceName, "TakeSnapshot", arguments)
                : ExecuteServiceCall<TakeSnapshotHyperVResponse, TakeSnapshotHyperVRequest>(template.BindByName(base.Uri, parameters), request, "POST");
            logger.EndMark(tag);
            return response;
        }

        public Task<TakeSnapshotHyperVResponse> StartTakeSnapshot(TakeSnapshotHyperVRequest request)
        {
            var template = new UriTemplate("snapshotsHyperv");
            var parameters = new NameValueCollection();
            var arguments = new List<object> { request };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "TakeSnapshot");
            Task<TakeSnapshotHyperVResponse> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>(ServiceName, "TakeSnapshot", arguments)
                : StartExecuteServiceCall<TakeSnapshotHyperVResponse, TakeSnapshotHyperVRequest>(template.BindByName(base.Uri, parameters), request, "POST");
            // EndMarkOnCompletion keeps the Task<TakeSnapshotHyperVResponse> type, so callers can
            // still read the result.
            return EndMarkOnCompletion(task, logger, tag);
        }

        public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            // Unlike TakeSnapshot, deletion addresses one snapshot set under
            // "snapshots/{snapshotSetId}".
            var template = new UriTemplate("snapshots/{snapshotSetId}");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var arguments = new List<object> { snapshotSetId, request };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "DeleteSnapshot");
            if (DoInMemoryCalls)
            {
                ExecuteInMemoryServiceCall(ServiceName, "DeleteSnapshot", arguments);
            }
            else
            {
                // Deletion is sent as POST with the DeleteSnapshotRequest as its body.
                ExecuteServiceCall<DeleteSnapshotRequest>(template.BindByName(base.Uri, parameters), request, "POST");
            }
            logger.EndMark(tag);
        }

        public Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var arguments = new List<object> { snapshotSetId, request };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "DeleteSnapshot");
            Task task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall(ServiceName, "DeleteSnapshot", arguments)
                : StartExecuteServiceCall<DeleteSnapshotRequest>(template.BindByName(base.Uri, parameters), request, "POST");
            return EndMarkOnCompletion(task, logger, tag);
        }

        public void KeepSessionAlive()
        {
            var template = new UriTemplate("session/retention");
            var parameters = new NameValueCollection();
            // The argument list is empty because the in-memory method takes no parameters.
            var arguments = new List<object>();

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "KeepSessionAlive");
            if (DoInMemoryCalls)
            {
                ExecuteInMemoryServiceCall(ServiceName, "KeepSessionAlive", arguments);
            }
            else
            {
                // This overload sends no body; the call carries no data beyond the route.
                ExecuteServiceCall(template.BindByName(base.Uri, parameters), "POST");
            }
            logger.EndMark(tag);
        }

        public Task StartKeepSessionAlive()
        {
            var template = new UriTemplate("session/retention");
            var parameters = new NameValueCollection();
            var arguments = new List<object>();

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "KeepSessionAlive");
            Task task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall(ServiceName, "KeepSessionAlive", arguments)
                : StartExecuteServiceCall(template.BindByName(base.Uri, parameters), "POST");
            return EndMarkOnCompletion(task, logger, tag);
        }

        public TransferProgressInfo GetDataTransferProgress(string snapshotSetId)
        {
            // The same route serves the plain and the cached progress reads.
            var template = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var arguments = new List<object> { snapshotSetId };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "GetDataTransferProgress");
            TransferProgressInfo progress = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<TransferProgressInfo>(ServiceName, "GetDataTransferProgress", arguments)
                : ExecuteServiceCall<TransferProgressInfo>(template.BindByName(base.Uri, parameters), "GET");
            logger.EndMark(tag);
            return progress;
        }

        public Task<TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var arguments = new List<object> { snapshotSetId };

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "GetDataTransferProgress");
            Task<TransferProgressInfo> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<TransferProgressInfo>(ServiceName, "GetDataTransferProgress", arguments)
                : StartExecuteServiceCall<TransferProgressInfo>(template.BindByName(base.Uri, parameters), "GET");
            return EndMarkOnCompletion(task, logger, tag);
        }

        /// <summary>
        /// Always goes over HTTP, even when DoInMemoryCalls is set, and builds no argument list.
        /// knownETag goes to the base call, which returns a CachedResponse instead of a bare value.
        /// </summary>
        public CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            // Uses the same label as the uncached read, so cached and uncached progress calls
            // appear together in performance logs.
            string tag = StartMark(logger, "GetDataTransferProgress");
            CachedResponse<TransferProgressInfo> response = ExecuteServiceCall<TransferProgressInfo>(template.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(tag);
            return response;
        }

        public Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            var template = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string tag = StartMark(logger, "GetDataTransferProgress");
            // The async cached form likewise skips the in-memory branch.
            Task<CachedResponse<TransferProgressInfo>> task = StartExecuteServiceCall<TransferProgressInfo>(template.BindByName(base.Uri, parameters), "GET", knownETag);
            return EndMarkOnCompletion(task, logger, tag);
        }

        /// <summary>
        /// Label example: methodName "TakeSnapshot" gives
        /// "Replay.Agent.Contracts.HyperV.Transfer.IHyperVCloudTransferManagement.TakeSnapshot()"
        /// under category "WCF".
        /// </summary>
        private static string StartMark(WebPerformanceLogger logger, string methodName)
        {
            // A fresh Guid is made only for a WebPerformanceLoggerImplementation. Any other logger
            // gets string.Empty, so no Guid is created for it.
            string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The returned tag must be passed unchanged to EndMark, which pairs the end of a mark
            // with its start.
            logger.StartMark(tag, "WCF", ServiceName + "." + methodName + "()");
            return tag;
        }

        /// <summary>
        /// Being generic over TTask lets Task&lt;T&gt; callers keep their result type instead of
        /// receiving a plain Task.
        /// </summary>
        private static TTask EndMarkOnCompletion<TTask>(TTask task, WebPerformanceLogger logger, string tag) where TTask : Task
        {
            // The continuation is not returned, so the caller observes the original task's result
            // or exception. The logging step's own outcome is dropped.
            task.ContinueWith(completed => logger.EndMark(tag));
            return task;
        }
    }
}
