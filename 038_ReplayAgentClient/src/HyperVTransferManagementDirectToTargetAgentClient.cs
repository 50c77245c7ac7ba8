/*
 * Wraps each operation of the agent's Hyper-V direct-to-target transfer service as a blocking
 * method plus a Task-returning Start method, with ETag-aware Cached variants for a few read
 * operations. Every call builds a relative UriTemplate under the base address fixed in the
 * constructor and binds the encoded path values by name. Most operations then either dispatch
 * in-process by contract name, operation name and an ordered argument list when DoInMemoryCalls is
 * set, or send an HTTP request with a verb and an optional body. The Cached and Stream methods
 * skip that switch and always use HTTP. All but the Stream methods bracket the call with a
 * WebPerformanceLogger mark keyed by a per-call GUID. Most routes sit under
 * snapshots/{snapshotSetId}, so callers supply a snapshot set ID that the client passes through
 * without checking or ordering calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Agent.Contracts;
using Replay.Agent.Contracts.HyperV.Transfer;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Virtualization.HyperV;
using WCFClientBase;
using Replay.Profiling;
using System.Collections.Specialized;
using System.IO;
using Replay.Agent.Contracts.HyperV.Protection;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Client used to perform talk the the HyperVTransferManagementAgentDirectToTarget protocol on the agent.
    /// </summary>
    public class HyperVTransferManagementDirectToTargetAgentClient : WCFClientBase.ClientBase, IHyperVTransferManagementDirectToTargetAgentClient
    {
        // This constructor cannot be shared since it initializes the class members DoInMemoryCalls and IncludeTimestampIntoRequest
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVTransferManagementDirectToTargetAgentClient"/> class.
        /// </summary>
        /// <param name="clientProxy">Authentication proxy.</param>
        /// <param name="uri">URI base for the download agent.</param>
        /// <param name="doInMemoryCalls">Whether or not to use in-memory calls.</param>
        /// <param name="includeTimestampIntoRequest">Whether or not to include a timestamp for tracing reasons.</param>
        internal HyperVTransferManagementDirectToTargetAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "hypervTransferDirectToTarget/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            // Kept in the inherited property next to DoInMemoryCalls; none of the operation
            // methods below read it directly.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #endregion

        /// <summary>
        /// Recreates the client connection.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the current Uri, which already carries the "hypervTransferDirectToTarget/"
            // suffix, so the rebuilt connection points at the same service root. Passing the raw
            // agent address instead would drop that suffix and send every later call to the wrong
            // path.
            ResetConnection(Uri);
        }



        #region TakeSnapshot

        /// <summary>
        /// Takes a snapshot with the specified parameters.
        /// </summary>
        /// <param name="request">Snapshot parameters.</param>
        /// <returns>
        /// Information about the snapshot set that was created.
        /// </returns>
        public TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate("snapshotsHyperv");
            NameValueCollection parameters = new NameValueCollection();
            // methodArgs holds the arguments in the order of the contract method's parameters.
            // Only the in-memory branch consumes it; the HTTP branch sends the request object as
            // the message body instead.
            var methodArgs = new List<object>();
            methodArgs.Add(request);
            // The branch ends with a return, so one call never uses both transports. Which path
            // runs depends only on the flag set at construction.
            if (DoInMemoryCalls)
            {
                // The logger is read once into a local so that StartMark and EndMark hit the same
                // instance even if WebPerformanceLogger.Current changes during the call.
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID string is made only when the current logger is a
                // WebPerformanceLoggerImplementation. Any other logger receives string.Empty, so
                // no GUID is generated. Whatever key is chosen here must be the one handed to
                // EndMark.
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract interface and operation with "()" and is grouped
                // under "WCF", so in-memory and HTTP timings of TakeSnapshot share one name.
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.TakeSnapshot()");
                // The interface and operation are given as string literals. Renaming the contract
                // or its method therefore compiles cleanly, and the mismatch only shows when this
                // in-memory call runs.
                TakeSnapshotHyperVResponse resultInMemoryBlock = ExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "TakeSnapshot", methodArgs);
                // EndMark is reached only when the call returns normally. An exception from the
                // in-memory call propagates past this line, and the mark opened above is never
                // ended.
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            // The HTTP branch declares its own logger and GUID under "2" names. C# forbids reusing
            // a local name in the method's outer scope once a nested block already declares it, so
            // the in-memory block's names cannot be reused here.
            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.TakeSnapshot()");
            // The response type comes first and the request type second in the generic arguments.
            // The request is POSTed as the body, and the bound URI carries no values from it.
            var resultBlock = ExecuteServiceCall<TakeSnapshotHyperVResponse,TakeSnapshotHyperVRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
            webPerformanceLogger2.EndMark(guid2);
            // On this path, too, the mark is closed only after a normal return.
            return resultBlock;
        }

        /// <summary>
        /// Takes a snapshot with the specified parameters.
        /// </summary>
        /// <param name="request">Snapshot parameters.</param>
        /// <returns>
        /// Information about the snapshot set that was created.
        /// </returns>
        public Task<TakeSnapshotHyperVResponse> StartTakeSnapshot(TakeSnapshotHyperVRequest request)
        {
            // Uses the same route and body as TakeSnapshot. The only difference is that completion
            // is reported through the returned Task rather than by blocking.
            UriTemplate uriTemplate = new UriTemplate("snapshotsHyperv");
            NameValueCollection parameters = new NameValueCollection();
            var methodArgs = new List<object>();
            methodArgs.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.TakeSnapshot()");
                // The in-memory call is started, not awaited, so this method returns while the
                // operation may still be running.
                Task<TakeSnapshotHyperVResponse> inMemoryTask = StartExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "TakeSnapshot", methodArgs);
                // ContinueWith with default options runs whether the task succeeds, faults or is
                // cancelled, so the mark is closed even when the call fails. The continuation task
                // itself is discarded.
                inMemoryTask.ContinueWith(t =>
                {
                    // The closure captures this call's logger and GUID, so overlapping
                    // asynchronous calls close their own marks and not each other's.
                    webPerformanceLogger.EndMark(guid);
                });
                // The original task is returned, not the continuation, so callers observe the
                // service call's result or exception. Because of that, a caller's await may resume
                // before EndMark has run.
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The label is the same as in the blocking TakeSnapshot, so synchronous and
            // asynchronous calls are timed under one name.
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.TakeSnapshot()");
            // Starts the HTTP POST with the request as body. The returned task carries the
            // deserialized TakeSnapshotHyperVResponse.
            var task = StartExecuteServiceCall<TakeSnapshotHyperVResponse,TakeSnapshotHyperVRequest >(uriTemplate.BindByName(Uri, parameters), request, "POST");
            // As in the in-memory branch, the continuation closes the mark on any completion
            // state. It is attached after StartMark, so a task that finishes immediately still
            // gets a matching EndMark.
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            // Returns the HTTP task itself, so its faults surface to the awaiting caller and not
            // to the discarded continuation.
            return task;
        }

        #endregion

        #region DeleteSnapshot

        /// <summary>
        /// Deletes a snapshot set.
        /// </summary>
        /// <param name="snapshotSetId">Snapshot set ID.</param>
        /// <param name="request">Snapshot deletion parameters.</param>
        public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            // The {snapshotSetId} placeholder must be matched by a parameter key spelled exactly
            // "snapshotSetId". If the encoder turns the ID into E, the request goes to
            // <base>snapshots/E.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
            NameValueCollection parameters = new NameValueCollection();
            // The HTTP path receives the encoded ID, while methodArgs below gets the raw string.
            // In-memory dispatch therefore sees the ID exactly as the caller passed it.
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // The argument order, ID then request, has to follow the contract method's parameter
            // order for in-memory dispatch.
            methodArgs.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteSnapshot()");
                // The non-generic overload is used because the operation returns nothing, and
                // nothing is read back.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "DeleteSnapshot", methodArgs);
                webPerformanceLogger.EndMark(guid);
                // Returns early so the HTTP request below is not also sent.
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteSnapshot()");
            // Deletion is sent as POST with the request object as body; the DELETE verb is not
            // used here. The set ID travels only in the URL.
            ExecuteServiceCall<DeleteSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Deletes a snapshot set.
        /// </summary>
        /// <param name="snapshotSetId">Snapshot set ID.</param>
        /// <param name="request">Snapshot deletion parameters.</param>
        public Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            // Uses the same route and encoding as DeleteSnapshot; the only difference is that
            // completion is returned as a Task.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteSnapshot()");
                // A plain Task is returned because there is no result. Faults from the in-memory
                // operation surface through it.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "DeleteSnapshot", methodArgs);
                // The continuation closes the mark after success, fault or cancellation alike.
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteSnapshot()");
            // The POST with the deletion request as body is started without waiting for it.
            Task task2 = StartExecuteServiceCall<DeleteSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            // The caller awaits the HTTP task directly, so the mark may still be open when the
            // caller resumes.
            return task2;
        }

        #endregion

        #region KeepSessionAlive

        /// <summary>
        /// By calling this method you can keep the session alive. If you do not call the method
        /// on the regular base (every X minutes) the session will be closed.
        /// </summary>
        public void KeepSessionAlive()
        {
            // The route has no placeholders and the call sends no body; only the verb and the path
            // reach the agent.
            UriTemplate uriTemplate = new UriTemplate("session/retention");
            NameValueCollection parameters = new NameValueCollection();
            // The list stays empty but is still passed, because the in-memory dispatcher expects a
            // list matching the parameterless contract method.
            var methodArgs = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.KeepSessionAlive()");
                // Dispatches in-process by operation name with no arguments. A failure propagates
                // before EndMark is reached.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "KeepSessionAlive", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.KeepSessionAlive()");
            // This overload takes only the URI and verb, so the POST carries no body.
            ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// By calling this method you can keep the session alive. If you do not call the method
        /// on the regular base (every X minutes) the session will be closed.
        /// </summary>
        public Task StartKeepSessionAlive()
        {
            // The asynchronous form suits keep-alive calls issued from a timer or loop, because
            // the caller does not block while the agent answers.
            UriTemplate uriTemplate = new UriTemplate("session/retention");
            NameValueCollection parameters = new NameValueCollection();
            var methodArgs = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.KeepSessionAlive()");
                // Starts the parameterless in-memory call and returns at once with its Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "KeepSessionAlive", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.KeepSessionAlive()");
            // Starts the body-less POST to session/retention and returns the HTTP task unchanged.
            Task task2 = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
            // EndMark runs after the request finishes in any state, so failed keep-alives are
            // timed as well.
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region GetVolumePhysicalDisks

        /// <summary>
        /// Determines the underlying disks of the specified volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// Information about the underlying disks of the specified volume.
        /// </returns>
        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            // Two placeholders require two keys; leaving one out of the collection leaves that
            // variable unbound. A set ID encoded as S and a volume encoded as V yield
            // <base>snapshots/S/volumes/V/disks.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            // The volume name is encoded before it is placed in a path segment, just like the set
            // ID.
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // Only the two identifiers are in the argument list; there is no request object for
            // this read.
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
                // The generic overload casts the in-process result to
                // VolumePhysicalDisksCollection for the caller.
                VolumePhysicalDisksCollection resultInMemoryBlock = ExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetVolumePhysicalDisks", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
            // A plain GET with no body; the response is deserialized into the collection type
            // given as the single generic argument.
            var resultBlock = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Determines the underlying disks of the specified volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// Information about the underlying disks of the specified volume.
        /// </returns>
        public Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            // This Task form builds the same URI and argument list as the blocking read above.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
                // The in-memory task yields the same collection type as the blocking call.
                Task<VolumePhysicalDisksCollection> inMemoryTask = StartExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetVolumePhysicalDisks", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
            // Starts the GET; its Task yields the collection once the response has been read.
            var task = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            // The mark closes when the GET ends, whatever its outcome.
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task;
        }

        /// <summary>
        /// Determines the underlying disks of the specified volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Information about the underlying disks of the specified volume.
        /// </returns>
        public CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            // The Cached form has no DoInMemoryCalls branch, so it always issues an HTTP GET, even
            // on a client built for in-memory calls.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The label is the same as the uncached GetVolumePhysicalDisks, so cached and uncached
            // reads are timed under one name.
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
            // The overload that takes the ETag returns a CachedResponse wrapper rather than the
            // bare collection; knownETag is forwarded unchanged.
            CachedResponse<VolumePhysicalDisksCollection> resultBlock = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            webPerformanceLogger.EndMark(guid);
            return resultBlock;
        }

        /// <summary>
        /// Determines the underlying disks of the specified volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Information about the underlying disks of the specified volume.
        /// </returns>
        public Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            // The asynchronous Cached form also always goes over HTTP, whatever DoInMemoryCalls
            // says.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetVolumePhysicalDisks()");
            // Starts the GET with the known ETag; the task yields the CachedResponse wrapper.
            var task = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // Only one logger/GUID pair exists here because there is no in-memory block.
            task.ContinueWith(t =>
            {
                webPerformanceLogger.EndMark(guid);
            });
            return task;
        }

        #endregion

        #region GetDriverMetadata

        /// <summary>
        /// Determines the driver metadata for the specified volume identified as being potentially with extent.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="volumeFiles">Collection of VHD(X) files located on the selected volume.</param>
        /// <returns>
        /// The driver metadata for the specified volume or an empty value if no volume with extent detected.
        /// </returns>
        public DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
        {
            // The route ends at the volume itself, with no trailing segment. SetDriverMetadata
            // POSTs to the same path with "/driver" added, and that suffix is what separates the
            // two POSTs on the agent.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The file collection is the third argument for in-memory dispatch, after the set ID
            // and the volume name.
            methodArgs.Add(volumeFiles);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDriverMetadata()");
                // Returns the in-process DriverMetadata as typed by the generic argument.
                DriverMetadata resultInMemoryBlock = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetDriverMetadata", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDriverMetadata()");
            // The response type comes first and the body type second. The VHD(X) file collection
            // is POSTed as the body, while the set ID and volume travel in the path.
            var resultBlock = ExecuteServiceCall<DriverMetadata,VolumeFilesCollection>(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Determines the driver metadata for the specified volume identified as being potentially with extent.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="volumeFiles">Collection of VHD(X) files located on the selected volume.</param>
        /// <returns>
        /// The driver metadata for the specified volume or an empty value if no volume with extent detected.
        /// </returns>
        public Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
        {
            // Builds the same route and argument list as the blocking metadata call.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(volumeFiles);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDriverMetadata()");
                // Starts the in-process metadata lookup without waiting for it.
                Task<DriverMetadata> inMemoryTask = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetDriverMetadata", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDriverMetadata()");
            // Starts the POST of the file collection; the task yields the DriverMetadata.
            var task = StartExecuteServiceCall<DriverMetadata,VolumeFilesCollection >(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            // Returns the HTTP task, so its faults reach the caller.
            return task;
        }

        #endregion

        #region GetVolumeChangedBlocks

        /// <summary>
        /// Determines the list of changed blocks for the volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="volumeFiles">Collection of VHD(X) files located on the selected volume.</param>
        /// <returns>
        /// List of changed blocks.
        /// </returns>
        public Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
        {
            // The changed-block routes have no in-memory branch and no performance marks, so they
            // always use HTTP and are never timed by WebPerformanceLogger.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(volumeFiles);
            // The POST sends the file collection as body, and the response comes back as a Stream.
            // The Stream is handed straight to the caller, who holds it after return; this method
            // neither reads nor disposes it.
            return StreamExecuteServiceCall<VolumeFilesCollection>(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
        }

        /// <summary>
        /// Determines the list of changed blocks for the volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="volumeFiles">Collection of VHD(X) files located on the selected volume.</param>
        /// <returns>
        /// List of changed blocks.
        /// </returns>
        public Task<Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
        {
            // Builds the same changed-blocks route with the file collection as body.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(volumeFiles);
            // The returned Task yields the response Stream, and the caller owns reading and
            // disposing it.
            return StartStreamExecuteServiceCall<VolumeFilesCollection>(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
        }
       
        /// <summary>
        /// Determines the list of allocated blocks for the volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// List of allocated blocks.
        /// </returns>
        public Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            // The allocated-blocks route differs from the changed-blocks route only in its last
            // segment, and it needs no file collection.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // A body-less GET whose response is returned as a Stream, with no in-memory
            // alternative and no timing mark.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        /// <summary>
        /// Determines the list of allocated blocks for the volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// List of allocated blocks.
        /// </returns>
        public Task<Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            // The asynchronous form builds the same allocated-blocks route.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The task yields the response Stream, and the caller is responsible for it after
            // completion.
            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        #endregion

        #region SetDriverMetadata

        /// <summary>
        /// Sets the metadata returned by GetDriverMetadata.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="driverMetadata">The driver metadata returned by GetDriverMetadata.</param>
        public void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            // The "/driver" suffix separates this POST from GetDriverMetadata's POST to the bare
            // volume path. The DriverMetadata sent here is the kind of value GetDriverMetadata
            // returns.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The metadata object is the third argument in contract order for in-process dispatch.
            methodArgs.Add(driverMetadata);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetDriverMetadata()");
                // Nothing is returned, so the non-generic in-memory overload is used.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetDriverMetadata", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetDriverMetadata()");
            // The generic argument names only the body type, because no response body is read.
            ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Sets the metadata returned by GetDriverMetadata.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="driverMetadata">The driver metadata returned by GetDriverMetadata.</param>
        public Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            // The asynchronous form builds the same driver route and argument list.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(driverMetadata);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetDriverMetadata()");
                // Starts the in-process write and returns its Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetDriverMetadata", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetDriverMetadata()");
            // Starts the POST of the metadata body without blocking.
            Task task2 = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region SetVolumeEnablement

        /// <summary>
        /// Enables/disables and volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="enablement">Volume disabled value.</param>
        public void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            // This route is scoped to one snapshot set. SetGlobalVolumeEnablement uses a route
            // without the snapshots/{snapshotSetId} prefix for the same volume name.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The enablement value follows the set ID and the volume name, in contract order.
            methodArgs.Add(enablement);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetVolumeEnablement()");
                // Dispatches in-process with three arguments; failures skip EndMark.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetVolumeEnablement", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetVolumeEnablement()");
            // The enablement value is POSTed as the body; the two identifiers are in the path.
            ExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Enables/disables and volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="enablement">Volume disabled value.</param>
        public Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            // Same snapshot-scoped enablement route as the blocking form.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(enablement);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetVolumeEnablement()");
                // Starts the in-process enablement change without waiting.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetVolumeEnablement", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetVolumeEnablement()");
            // Starts the POST and returns the HTTP task unchanged.
            Task task2 = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region SetGlobalVolumeEnablement

        /// <summary>
        /// Enables/disables and volume globally.
        /// </summary>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="enablement">Volume disabled value.</param>
        public void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            // Only the volume name is bound, because this route has no snapshot segment. A volume
            // encoded as V gives <base>volumes/V/enablement.
            UriTemplate uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(volumeName);
            // Two arguments, volume name then enablement, matching the contract method's
            // parameters.
            methodArgs.Add(enablement);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetGlobalVolumeEnablement()");
                // Dispatched in-process under the global operation name, which is distinct from
                // the snapshot-scoped one.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetGlobalVolumeEnablement", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetGlobalVolumeEnablement()");
            // The body and verb are the same as the snapshot-scoped form; only the shorter path
            // separates them on the agent.
            ExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Enables/disables and volume globally.
        /// </summary>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="enablement">Volume disabled value.</param>
        public Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            // Asynchronous counterpart using the same global route.
            UriTemplate uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(volumeName);
            methodArgs.Add(enablement);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetGlobalVolumeEnablement()");
                // Starts the in-process global enablement change.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "SetGlobalVolumeEnablement", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.SetGlobalVolumeEnablement()");
            // Starts the POST of the enablement value to the global route.
            Task task2 = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region DeleteChangeLogsAndMarkClean

        /// <summary>
        /// Delete the change logs and marks the volume as being clean.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        public void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            // The route ends in "logs". The operation has no request body, so it is expressed
            // through the DELETE verb rather than a payload.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // Only the two identifiers form the argument list for in-memory dispatch.
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");
                // Dispatched in-process; nothing is returned.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "DeleteChangeLogsAndMarkClean", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");
            // Uses the body-less overload with DELETE, so the whole request is the verb plus the
            // bound path.
            ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Delete the change logs and marks the volume as being clean.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        public Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            // Asynchronous form using the same logs route and DELETE verb.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");
                // Starts the in-process deletion and returns its Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "DeleteChangeLogsAndMarkClean", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");
            // Starts the DELETE and returns immediately.
            Task task2 = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region FindIncompatibleProducts

        /// <summary>
        /// Finds known incompatible products on volumes.
        /// If the product is in the agents local cache the query is performed
        /// on this machine, otherwise on the configuration server.
        /// </summary>
        /// <param name="knownIncompatibleProducts">Incompatible products information.</param>
        /// <returns>
        /// Collection of updated incompatible products and found accessible volume checks.
        /// </returns>
        public Replay.Common.Contracts.Transfer.IncompatibleProductCollection FindIncompatibleProducts(Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts)
        {
            // The route has no placeholders; all input travels in the POSTed collection.
            UriTemplate uriTemplate = new UriTemplate("incompatibleProducts");
            NameValueCollection parameters = new NameValueCollection();
            var methodArgs = new List<object>();
            // The known collection is the single in-memory argument.
            methodArgs.Add(knownIncompatibleProducts);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.FindIncompatibleProducts()");
                // The result type is the same collection type that was passed in, holding the
                // updated entries.
                Replay.Common.Contracts.Transfer.IncompatibleProductCollection resultInMemoryBlock = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.IncompatibleProductCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "FindIncompatibleProducts", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.FindIncompatibleProducts()");
            // Both generic arguments are the same type, because the collection is sent as body and
            // an updated collection of that type is read back.
            var resultBlock = ExecuteServiceCall<Replay.Common.Contracts.Transfer.IncompatibleProductCollection, Replay.Common.Contracts.Transfer.IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Finds known incompatible products on volumes.
        /// If the product is in the agents local cache the query is performed
        /// on this machine, otherwise on the configuration server.
        /// </summary>
        /// <param name="knownIncompatibleProducts">Incompatible products information.</param>
        /// <returns>
        /// Collection of updated incompatible products and found accessible volume checks.
        /// </returns>
        public Task<Replay.Common.Contracts.Transfer.IncompatibleProductCollection> StartFindIncompatibleProducts(Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts)
        {
            // Asynchronous form posting the collection to the same route.
            UriTemplate uriTemplate = new UriTemplate("incompatibleProducts");
            NameValueCollection parameters = new NameValueCollection();
            var methodArgs = new List<object>();
            methodArgs.Add(knownIncompatibleProducts);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.FindIncompatibleProducts()");
                // Starts the in-process lookup; the task yields the updated collection.
                Task<Replay.Common.Contracts.Transfer.IncompatibleProductCollection> inMemoryTask = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.IncompatibleProductCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "FindIncompatibleProducts", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.FindIncompatibleProducts()");
            // Starts the POST; the task yields the collection deserialized from the response.
            var task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.IncompatibleProductCollection, Replay.Common.Contracts.Transfer.IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task;
        }

        #endregion

        #region UpdateProtectedVolumeFiles

        /// <summary>
        /// Gets files for protection attached to VMs, for protected volumes.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="request">The request to get protected volumes for specific cluster shared volumes.</param>
        /// <returns>
        /// Information of protected volumes.
        /// </returns>
        public Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection UpdateProtectedVolumeFiles(string snapshotSetId, Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request)
        {
            // The template keeps a trailing slash after the set ID, so the bound path ends in "/".
            // A set ID encoded as S gives <base>updateProtectedVolumeFiles/S/.
            UriTemplate uriTemplate = new UriTemplate("updateProtectedVolumeFiles/{snapshotSetId}/");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // The request describing the cluster shared volumes follows the set ID in argument
            // order.
            methodArgs.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.UpdateProtectedVolumeFiles()");
                // Returns the in-process ProtectedVolumesCollection as typed by the generic
                // argument.
                Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection resultInMemoryBlock = ExecuteInMemoryServiceCall<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "UpdateProtectedVolumeFiles", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.UpdateProtectedVolumeFiles()");
            // The POST carries the request as body and reads a ProtectedVolumesCollection back;
            // the set ID is only in the path.
            var resultBlock = ExecuteServiceCall<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection, Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Gets files for protection attached to VMs, for protected volumes.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="request">The request to get protected volumes for specific cluster shared volumes.</param>
        /// <returns>
        /// Information of protected volumes.
        /// </returns>
        public Task<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection> StartUpdateProtectedVolumeFiles(string snapshotSetId, Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request)
        {
            // Asynchronous form with the same trailing-slash route.
            UriTemplate uriTemplate = new UriTemplate("updateProtectedVolumeFiles/{snapshotSetId}/");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.UpdateProtectedVolumeFiles()");
                // Starts the in-process call; the task yields the protected volumes.
                Task<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection> inMemoryTask = StartExecuteInMemoryServiceCall<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "UpdateProtectedVolumeFiles", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.UpdateProtectedVolumeFiles()");
            // Starts the POST and returns the HTTP task for the caller to await.
            var task = StartExecuteServiceCall<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection, Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task;
        }

        #endregion

        #region ConnectToO3EDevice

        /// <summary>
        /// Connects to a target device (by protocol FC, iSCSI or SAN).
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="connectionInfo">The information about the target device connection.</param>
        public void ConnectToO3EDevice(string snapshotSetId, Replay.Agent.Contracts.Transfer.O3EConnectionParameters connectionInfo)
        {
            // The o3e route hangs off the snapshot set. Data-transfer start, progress and cancel
            // calls use deeper paths under the same o3e prefix.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // The connection parameters are the second argument, after the set ID.
            methodArgs.Add(connectionInfo);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.ConnectToO3EDevice()");
                // Dispatched in-process; no result is returned.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "ConnectToO3EDevice", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.ConnectToO3EDevice()");
            // The connection parameters are POSTed as body; the generic argument names the body
            // type only.
            ExecuteServiceCall<Replay.Agent.Contracts.Transfer.O3EConnectionParameters>(uriTemplate.BindByName(Uri, parameters), connectionInfo, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Connects to a target device (by protocol FC, iSCSI or SAN).
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="connectionInfo">The information about the target device connection.</param>
        public Task StartConnectToO3EDevice(string snapshotSetId, Replay.Agent.Contracts.Transfer.O3EConnectionParameters connectionInfo)
        {
            // Asynchronous form using the same o3e route.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(connectionInfo);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.ConnectToO3EDevice()");
                // Starts the in-process connect call and returns its Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "ConnectToO3EDevice", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.ConnectToO3EDevice()");
            // Starts the POST of the connection parameters without blocking.
            Task task2 = StartExecuteServiceCall<Replay.Agent.Contracts.Transfer.O3EConnectionParameters>(uriTemplate.BindByName(Uri, parameters), connectionInfo, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region StartDataTransfer

        /// <summary>
        /// Starts transfer of a volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="volumeName">Name of the volume to transfer.</param>
        /// <param name="transferInfo">The information about the target device of the copy process.</param>
        public void StartDataTransfer(string snapshotSetId, string volumeName, Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters transferInfo)
        {
            // CancelDataTransfer binds the same path; the agent tells the two apart only by verb,
            // POST here and DELETE there.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            // The transfer parameters come after the set ID and volume name, in contract order.
            methodArgs.Add(transferInfo);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.StartDataTransfer()");
                // Dispatched in-process under the operation name "StartDataTransfer".
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "StartDataTransfer", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.StartDataTransfer()");
            // POSTs the transfer parameters; completion of this request is what the method waits
            // on.
            ExecuteServiceCall<Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters>(uriTemplate.BindByName(Uri, parameters), transferInfo, "POST");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Starts transfer of a volume.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="volumeName">Name of the volume to transfer.</param>
        /// <param name="transferInfo">The information about the target device of the copy process.</param>
        public Task StartStartDataTransfer(string snapshotSetId, string volumeName, Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters transferInfo)
        {
            // Named StartStartDataTransfer because the Start prefix of the Task forms is put in
            // front of an operation name that already begins with Start.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            methodArgs.Add(transferInfo);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.StartDataTransfer()");
                // Starts the in-process call; the returned Task tracks that call.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "StartDataTransfer", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.StartDataTransfer()");
            // Starts the POST of the transfer parameters and returns the HTTP task.
            Task task2 = StartExecuteServiceCall<Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters>(uriTemplate.BindByName(Uri, parameters), transferInfo, "POST");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region GetDataTransferProgress

        /// <summary>
        /// Returns the status of the transfer process.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <returns>
        /// Information about the transfer progress.
        /// </returns>
        public Replay.Agent.Contracts.Transfer.TransferProgressInfo GetDataTransferProgress(string snapshotSetId)
        {
            // Progress is read from the progress path under the same o3e prefix, keyed only by the
            // snapshot set, with no volume segment.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            // The set ID is the only in-memory argument.
            methodArgs.Add(snapshotSetId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
                // Returns the in-process TransferProgressInfo as typed by the generic argument.
                Replay.Agent.Contracts.Transfer.TransferProgressInfo resultInMemoryBlock = ExecuteInMemoryServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetDataTransferProgress", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
            // A body-less GET whose response is deserialized into TransferProgressInfo.
            var resultBlock = ExecuteServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Returns the status of the transfer process.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <returns>
        /// Information about the transfer progress.
        /// </returns>
        public Task<Replay.Agent.Contracts.Transfer.TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId)
        {
            // Asynchronous form of the same progress GET.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
                // Starts the in-process progress query.
                Task<Replay.Agent.Contracts.Transfer.TransferProgressInfo> inMemoryTask = StartExecuteInMemoryServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetDataTransferProgress", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
            // Starts the GET; the task yields the progress info.
            var task = StartExecuteServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET");
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task;
        }

        /// <summary>
        /// Returns the status of the transfer process. Please check
        /// <see cref="CachedResponse{T}"/> for more information about
        /// the uncached/cached results.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Information about the transfer progress.
        /// </returns>
        public CachedResponse<Replay.Agent.Contracts.Transfer.TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            // The Cached form has no DoInMemoryCalls branch and always issues the GET over HTTP.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Timed under the same label as the uncached progress read.
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
            // Forwards knownETag and returns a CachedResponse wrapper, which suits repeated
            // polling of the same progress resource.
            CachedResponse<Replay.Agent.Contracts.Transfer.TransferProgressInfo> resultBlock = ExecuteServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            webPerformanceLogger.EndMark(guid);
            return resultBlock;
        }

        /// <summary>
        /// Returns the status of the transfer process. Please check
        /// <see cref="CachedResponse{T}"/> for more information about
        /// the uncached/cached results.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Information about the transfer progress.
        /// </returns>
        public Task<CachedResponse<Replay.Agent.Contracts.Transfer.TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            // The asynchronous Cached form always goes over HTTP as well.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetDataTransferProgress()");
            // Starts the GET with the known ETag; the task yields the wrapper.
            var task = StartExecuteServiceCall<Replay.Agent.Contracts.Transfer.TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t =>
            {
                webPerformanceLogger.EndMark(guid);
            });
            return task;
        }

        #endregion

        #region CancelDataTransfer

        /// <summary>
        /// Cancels the data transfer to the target device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="volumeName">Name of the volume to transfer.</param>
        public void CancelDataTransfer(string snapshotSetId, string volumeName)
        {
            // Same route as StartDataTransfer; using DELETE here is what makes it a cancellation.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // Only the two identifiers form the argument list; cancel takes no parameters object.
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.CancelDataTransfer()");
                // Dispatched in-process under "CancelDataTransfer".
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "CancelDataTransfer", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.CancelDataTransfer()");
            // Body-less DELETE on the transfervolume path.
            ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
            webPerformanceLogger2.EndMark(guid2);
        }

        /// <summary>
        /// Cancels the data transfer to the target device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set to transfer.</param>
        /// <param name="volumeName">Name of the volume to transfer.</param>
        public Task StartCancelDataTransfer(string snapshotSetId, string volumeName)
        {
            // Asynchronous form using the same route and verb.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.CancelDataTransfer()");
                // Starts the in-process cancel and returns its Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "CancelDataTransfer", methodArgs);
                task.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return task;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.CancelDataTransfer()");
            // Starts the DELETE without blocking.
            Task task2 = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
            task2.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task2;
        }

        #endregion

        #region GetShadowCopyFile

        /// <summary>
        /// Gets information about the files of the shadow copy on the agent. There should be one file per shadow copy device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// Collection of shadow copy files.
        /// </returns>
        public Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            // The route ends in shadowCopyFile. A set encoded as S and a volume encoded as V give
            // <base>snapshots/S/volumes/V/shadowCopyFile.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            // The two identifiers are the in-memory arguments, in contract order.
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
                // Returns the in-process ShadowCopyFilesCollection as typed by the generic
                // argument.
                Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection resultInMemoryBlock = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetShadowCopyFile", methodArgs);
                webPerformanceLogger.EndMark(guid);
                return resultInMemoryBlock;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
            // A body-less GET whose response is deserialized into the collection.
            var resultBlock = ExecuteServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            webPerformanceLogger2.EndMark(guid2);
            return resultBlock;
        }

        /// <summary>
        /// Gets information about the files of the shadow copy on the agent. There should be one file per shadow copy device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <returns>
        /// Collection of shadow copy files.
        /// </returns>
        public Task<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            // Asynchronous form of the same shadow-copy GET.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
                // Starts the in-process query; the task yields the collection.
                Task<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> inMemoryTask = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget", "GetShadowCopyFile", methodArgs);
                inMemoryTask.ContinueWith(t =>
                {
                    webPerformanceLogger.EndMark(guid);
                });
                return inMemoryTask;
            }

            WebPerformanceLogger webPerformanceLogger2 = WebPerformanceLogger.Current;
            string guid2 = webPerformanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger2.StartMark(guid2, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
            // Starts the GET and returns its task.
            var task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            task.ContinueWith(t =>
            {
                webPerformanceLogger2.EndMark(guid2);
            });
            return task;
        }

        /// <summary>
        /// Gets information about the files of the shadow copy on the agent. There should be one file per shadow copy device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Collection of shadow copy files.
        /// </returns>
        public CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            // The Cached form always goes over HTTP, whatever DoInMemoryCalls says.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Uses the same label as the uncached shadow-copy read.
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
            // Forwards knownETag; the result is the CachedResponse wrapper rather than the bare
            // collection.
            CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> resultBlock = ExecuteServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            webPerformanceLogger.EndMark(guid);
            return resultBlock;
        }

        /// <summary>
        /// Gets information about the files of the shadow copy on the agent. There should be one file per shadow copy device.
        /// </summary>
        /// <param name="snapshotSetId">ID of the snapshot set.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="knownETag">Known ETag for the request. Null to disable cache for the request.</param>
        /// <returns>
        /// Collection of shadow copy files.
        /// </returns>
        public Task<CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            // Asynchronous Cached form, which also always goes over HTTP.
            UriTemplate uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var methodArgs = new List<object>();
            methodArgs.Add(snapshotSetId);
            methodArgs.Add(volumeName);
            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string guid = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            webPerformanceLogger.StartMark(guid, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagementDirectToTarget.GetShadowCopyFile()");
            // Starts the GET with the known ETag; the task yields the wrapper.
            var task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // The mark closes when the GET ends, whatever its outcome. The caller's await may
            // resume before that happens, because the original task is returned.
            task.ContinueWith(t =>
            {
                webPerformanceLogger.EndMark(guid);
            });
            return task;
        }

        #endregion


    }
}
