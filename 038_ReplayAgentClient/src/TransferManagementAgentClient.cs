/*
 * Exposes the agent's transfer operations as client calls that can each run either in-process or
 * as an HTTP request. These cover snapshots, per-volume disk, shadow copy and driver data, block
 * streams, enablement, change logs and incompatible products. Every operation except
 * ResetConnection has a blocking form and a Start form that returns a Task. Both forms build the
 * same relative URI template, encoded path values and positional argument list, then branch on
 * DoInMemoryCalls. The in-process path names the ITransferManagement contract and operation as
 * strings, while the HTTP path binds the template under the client's address and sends a verb and
 * optional body. All calls except the streaming and checksum ones bracket the work with a
 * StartMark/EndMark pair sharing one tag, and the cached, streaming and checksum calls always go
 * over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Http;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Transfer;
using Replay.Profiling;
using WCFClientBase;
using System.IO;
using System.Threading.Tasks;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Each method here only shapes addresses, arguments and timing marks, then hands the actual
    /// call to one of the inherited Execute, StartExecute or StreamExecute helpers. A blocking
    /// method and its Start counterpart always use the same template, verb and timing label, so a
    /// change to one should be mirrored in the other.
    /// </summary>
    public class TransferManagementAgentClient : ClientBase, ITransferManagementAgentClient
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create this client. The given address is
        /// resolved against the relative path transfer/ by System.Uri before it reaches the base
        /// class. A base path ending in /agent/ becomes /agent/transfer/, but one ending in /agent
        /// without the trailing slash becomes /transfer/ because the last segment is replaced.
        /// </summary>
        internal TransferManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "transfer/"))
        {
            // Chooses the transport in every method that has an in-process branch; the cached,
            // streaming and checksum methods never read it and always use HTTP.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #region ITransferAgentClient

        /// <summary>
        /// Passes this client's own Uri to the inherited ResetConnection overload; it takes no
        /// timing mark and has no in-process branch.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(Uri);
        }

        /// <summary>
        /// Requests a snapshot and returns the agent's response. In-process, the request is the
        /// only argument to the TakeSnapshot operation; over HTTP it is sent as the body of a POST
        /// to snapshots.
        /// </summary>
        public TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request)
        {
            // Template paths are relative, so BindByName places them beneath the client's address;
            // this one has no variables, so the empty collection binds nothing.
            var uriTemplate = new UriTemplate("snapshots");
            var queryParameters = new NameValueCollection();

            // Positional arguments for the in-process path, kept in the same order as this
            // method's own parameters.
            var parameters = new List<object>();
            parameters.Add(request);

            // Both branches take timing marks under the same label, so logged timings do not show
            // which transport ran.
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // The tag is a fresh GUID string only when the current logger is a
                // WebPerformanceLoggerImplementation; for any other logger it is string.Empty. The
                // same tag value goes to StartMark and EndMark to pair them.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.TakeSnapshot()");
                // The contract and operation are named by plain strings, which the compiler does
                // not check, so a renamed contract or method is not caught at build time.
                var response = ExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ITransferManagement", "TakeSnapshot", parameters);
                // EndMark is reached only when the call returns normally; if the call throws, the
                // exception leaves the method and EndMark is not called for this tag.
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.TakeSnapshot()");
                // The two type arguments give the response type and the request type; the request
                // becomes the POST body and the result comes back typed as TakeSnapshotResponse.
                var response = ExecuteServiceCall<TakeSnapshotResponse, TakeSnapshotRequest>(uriTemplate.BindByName(Uri, queryParameters), request, "POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Task form of TakeSnapshot with the same template, arguments, branch and timing label;
        /// the call is started and its Task returned at once instead of being waited on.
        /// </summary>
        public Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request)
        {
            var uriTemplate = new UriTemplate("snapshots");
            var queryParameters = new NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.TakeSnapshot()");
                var task = StartExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ITransferManagement", "TakeSnapshot", parameters);
                // With no continuation options, the continuation runs whether the task completes,
                // faults or is cancelled, so the end mark is logged in every outcome. The
                // continuation's own task is discarded: the caller gets the original task, which
                // may complete before EndMark runs, and anything EndMark throws is not seen
                // through it. The lambda captures this call's logger and tag, so a later change to
                // WebPerformanceLogger.Current does not change which logger ends the mark.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.TakeSnapshot()");
                // Same bound URI, body and verb as the blocking HTTP branch; the started task is
                // returned without waiting.
                var task = StartExecuteServiceCall<TakeSnapshotResponse, TakeSnapshotRequest>(uriTemplate.BindByName(Uri, queryParameters), request, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Sends a delete request for one snapshot set. Over HTTP this is a POST, not a DELETE, to
        /// snapshots/{snapshotSetId} with the request as body; in-process, the id and then the
        /// request go to the DeleteSnapshot operation.
        /// </summary>
        public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
            var queryParameters = new NameValueCollection();
            // The URI receives the id as returned by ParameterEncoder.Encode, while the in-process
            // list below receives the raw string, so the two paths can see different text for the
            // same id.
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));

            var parameters = new List<object>();
            // The id comes before the request here, matching the method's parameter order.
            parameters.Add(snapshotSetId);
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteSnapshot()");
                // The non-generic helper is used because the operation returns nothing to the
                // caller.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "DeleteSnapshot", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteSnapshot()");
                // This overload takes the URI, the body and the verb; the id is not in the body,
                // only in the path.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), request, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of DeleteSnapshot; the returned Task carries no result and finishes with the
        /// call itself, independently of the EndMark continuation.
        /// </summary>
        public Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteSnapshot()");
                // The non-generic Start helper yields a plain Task, so there is no result to
                // unwrap.
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "DeleteSnapshot", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteSnapshot()");
                // Same POST with the request as body as the blocking form; only the waiting
                // differs.
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), request, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Sends a keep-alive for the session: a POST with no body to session/retention, or an
        /// in-process KeepSessionAlive call. Nothing is returned.
        /// </summary>
        public void KeepSessionAlive()
        {
            var uriTemplate = new UriTemplate("session/retention");
            var queryParameters = new NameValueCollection();

            // Stays empty because the operation takes no arguments, yet it is still passed to the
            // in-memory helper.
            var parameters = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.KeepSessionAlive()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "KeepSessionAlive", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.KeepSessionAlive()");
                // The URI-and-verb overload is used, so no body is sent.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of KeepSessionAlive; a caller that needs the keep-alive to have been delivered
        /// must wait on the returned task.
        /// </summary>
        public Task StartKeepSessionAlive()
        {
            var uriTemplate = new UriTemplate("session/retention");
            var queryParameters = new NameValueCollection();

            var parameters = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.KeepSessionAlive()");
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "KeepSessionAlive", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.KeepSessionAlive()");
                // Same bodiless POST as the blocking form, started without waiting.
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Fetches the physical disks behind one volume of a snapshot set. With snapshotSetId s1
        /// and volumeName v1, and an encoder that leaves both unchanged, the bound path ends in
        /// snapshots/s1/volumes/v1/disks under the client's address.
        /// </summary>
        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            // Values are bound to template variables by name, so the order of these Add calls does
            // not affect the URI.
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            // Unlike the name-keyed collection above, this list is positional: snapshotSetId
            // first, then volumeName.
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
                var response = ExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetVolumePhysicalDisks", parameters);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
                // A GET with no body; the result comes back typed as
                // VolumePhysicalDisksCollection.
                var response = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Task form of GetVolumePhysicalDisks with the same template, arguments and timing label.
        /// </summary>
        public Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
                // The generic Start helper yields a Task whose result is the disks collection.
                var task = StartExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetVolumePhysicalDisks", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
                // Same GET as the blocking form, started without waiting.
                var task = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Conditional form of GetVolumePhysicalDisks: the caller's knownETag is passed with the
        /// GET and the result is wrapped in CachedResponse. It has no in-process branch, so it goes
        /// over HTTP even when DoInMemoryCalls is true, and it is timed under the plain call's
        /// label.
        /// </summary>
        public CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            // Built like the other methods, but only the HTTP call follows in this method.
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
            // knownETag is forwarded unchanged as the third argument, after the verb.
            var response = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Task form of CachedGetVolumePhysicalDisks; like it, HTTP only, and it shares the plain
        /// GetVolumePhysicalDisks timing label.
        /// </summary>
        public Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetVolumePhysicalDisks()");
            var task = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            // As in the other Start methods, the end mark is logged on completion in any state,
            // and the original task is what the caller receives.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        #region New streaming methods
        /// <summary>
        /// Streaming counterpart of GetVolumePhysicalDisks that targets the separate disksStream
        /// resource and returns the raw response Stream instead of a typed collection. There is no
        /// in-process branch and no timing mark. This method neither reads nor disposes the stream.
        /// </summary>
        public Stream StreamVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disksStream");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            // The streaming helper hands back a Stream directly rather than a typed result.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        /// <summary>
        /// Task form of StreamVolumePhysicalDisks; the Stream is available only once the task
        /// completes, and no timing mark is taken.
        /// </summary>
        public Task<Stream> StartStreamVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disksStream");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        #endregion

        /// <summary>
        /// Fetches shadow copy file data for one volume of a snapshot set from the shadowCopyFile
        /// resource. It uses the same in-process/HTTP split, argument order and timing pattern as
        /// GetVolumePhysicalDisks.
        /// </summary>
        public ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
                // In-process, the operation name is GetShadowCopyFile and the arguments are the
                // two ids in parameter order.
                var response = ExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetShadowCopyFile", parameters);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
                // A bodiless GET; the result comes back typed as ShadowCopyFilesCollection.
                var response = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Task form of GetShadowCopyFile; both branches return the started task and close the
        /// timing mark in a continuation.
        /// </summary>
        public Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
                var task = StartExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetShadowCopyFile", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
                var task = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Conditional HTTP-only form of GetShadowCopyFile: knownETag goes with the GET, the result
        /// is wrapped in CachedResponse, and DoInMemoryCalls is not consulted.
        /// </summary>
        public CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
            var response = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Task form of CachedGetShadowCopyFile; HTTP only, timed under the GetShadowCopyFile
        /// label.
        /// </summary>
        public Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetShadowCopyFile()");
            var task = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Reads driver metadata for one volume of a snapshot set. The driver resource is also the
        /// target of SetDriverMetadata. Over HTTP, only the verb distinguishes the two (GET here,
        /// POST there); in-process, they use separate operation names.
        /// </summary>
        public DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
                var response = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetDriverMetadata", parameters);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
                // A bodiless GET; the result comes back typed as DriverMetadata.
                var response = ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Task form of GetDriverMetadata with the same template, arguments and timing label.
        /// </summary>
        public Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
                var task = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ITransferManagement", "GetDriverMetadata", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
                var task = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, queryParameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Conditional HTTP-only form of GetDriverMetadata: knownETag is sent with the GET, the
        /// result is wrapped in CachedResponse, and DoInMemoryCalls is ignored.
        /// </summary>
        public CachedResponse<DriverMetadata> CachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
            var response = ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Task form of CachedGetDriverMetadata; HTTP only and timed under the GetDriverMetadata
        /// label.
        /// </summary>
        public Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.GetDriverMetadata()");
            var task = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, queryParameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Returns the changed-block data of a volume in a snapshot set as a raw Stream from
        /// blocks/changed. Only the HTTP GET path exists and no timing mark is taken, so
        /// DoInMemoryCalls has no effect here.
        /// </summary>
        public Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            // The Stream is returned as received; this method neither reads nor disposes it.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        /// <summary>
        /// Task form of GetVolumeChangedBlocks; HTTP only, untimed, with the Stream available when
        /// the task completes.
        /// </summary>
        public Task<Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        /// <summary>
        /// Same as GetVolumeChangedBlocks except for the final segment, blocks/allocated, so it
        /// streams the allocated-block data instead.
        /// </summary>
        public Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        /// <summary>
        /// Task form of GetVolumeAllocatedBlocks; HTTP only and untimed.
        /// </summary>
        public Task<Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "GET");
        }

        /// <summary>
        /// POSTs caller-built HttpContent to blocks/checksum for one volume of a snapshot set and
        /// returns the response as a Stream. The content is passed through unchanged, so its format
        /// is whatever the caller built. There is no in-process path and no timing mark.
        /// </summary>
        public Stream TransferRecordsHash(string snapshotSetId, string volumeName, HttpContent content)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/checksum");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            // The WithContent helper takes the body as prepared HttpContent rather than as a typed
            // request object.
            return StreamExecuteServiceCallWithContent(uriTemplate.BindByName(Uri, queryParameters), "POST", content);
        }

        /// <summary>
        /// Task form of TransferRecordsHash; the same content is posted and the response Stream
        /// arrives with the task's result.
        /// </summary>
        public Task<Stream> StartTransferRecordsHash(string snapshotSetId, string volumeName, HttpContent content)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/checksum");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            return StartStreamExecuteServiceCallWithContent(uriTemplate.BindByName(Uri, queryParameters), "POST", content);
        }

        /// <summary>
        /// Writes driver metadata for one volume of a snapshot set. Over HTTP it POSTs
        /// driverMetadata to the driver resource; in-process, it passes snapshotSetId, volumeName
        /// and driverMetadata in that order.
        /// </summary>
        public void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(driverMetadata);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetDriverMetadata()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetDriverMetadata", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetDriverMetadata()");
                // Only driverMetadata forms the body; the two ids travel in the bound path.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), driverMetadata, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of SetDriverMetadata; the returned Task carries no result.
        /// </summary>
        public Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(driverMetadata);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetDriverMetadata()");
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetDriverMetadata", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetDriverMetadata()");
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), driverMetadata, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Sets the enablement of a volume within one snapshot set by sending the VolumeEnablement
        /// value as a POST body to the enablement resource. In-process, the two ids and the value
        /// are passed in that order.
        /// </summary>
        public void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetVolumeEnablement()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetVolumeEnablement", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetVolumeEnablement()");
                // The enablement value is the body, and the ids are carried only in the path.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), enablement, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of SetVolumeEnablement with the same template, body and timing label.
        /// </summary>
        public Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetVolumeEnablement()");
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetVolumeEnablement", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetVolumeEnablement()");
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), enablement, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Sets enablement for a volume without naming a snapshot set. The path is
        /// volumes/{volumeName}/enablement with no snapshots segment, and only volumeName and
        /// enablement are passed in-process. SetVolumeEnablement is the form scoped to one snapshot
        /// set.
        /// </summary>
        public void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            var uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
            var queryParameters = new NameValueCollection();
            // Only one template variable exists here, so volumeName is the only encoded value.
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(volumeName);
            parameters.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetGlobalVolumeEnablement()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetGlobalVolumeEnablement", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetGlobalVolumeEnablement()");
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), enablement, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of SetGlobalVolumeEnablement; the POST body and path match the blocking form.
        /// </summary>
        public Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            var uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(volumeName);
            parameters.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetGlobalVolumeEnablement()");
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "SetGlobalVolumeEnablement", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.SetGlobalVolumeEnablement()");
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), enablement, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Removes the change logs of a volume in a snapshot set. Over HTTP it issues a DELETE with
        /// no body on the logs resource; in-process, it passes both ids. Unlike DeleteSnapshot,
        /// this method uses the DELETE verb.
        /// </summary>
        public void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteChangeLogsAndMarkClean()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "DeleteChangeLogsAndMarkClean", parameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteChangeLogsAndMarkClean()");
                // The URI-and-verb overload is used, so no body accompanies the DELETE.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of DeleteChangeLogsAndMarkClean; the returned Task carries no result.
        /// </summary>
        public Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            var queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));

            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteChangeLogsAndMarkClean()");
                var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagement", "DeleteChangeLogsAndMarkClean", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.DeleteChangeLogsAndMarkClean()");
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "DELETE");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Sends the caller's known incompatible products and returns a collection of the same
        /// type. Over HTTP it POSTs the collection as body to incompatibleProducts; in-process, the
        /// collection is the only argument.
        /// </summary>
        public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            var uriTemplate = new UriTemplate("incompatibleProducts");
            var queryParameters = new NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(knownIncompatibleProducts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.FindIncompatibleProducts()");
                var response = ExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "FindIncompatibleProducts", parameters);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.FindIncompatibleProducts()");
                // Both type arguments are IncompatibleProductCollection because the request and
                // the response share that type.
                var response = ExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, queryParameters), knownIncompatibleProducts, "POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Task form of FindIncompatibleProducts; its result is the returned collection, and the
        /// timing mark is closed by the continuation.
        /// </summary>
        public Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            var uriTemplate = new UriTemplate("incompatibleProducts");
            var queryParameters = new NameValueCollection();

            var parameters = new List<object>();
            parameters.Add(knownIncompatibleProducts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.FindIncompatibleProducts()");
                var task = StartExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ITransferManagement", "FindIncompatibleProducts", parameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagement.FindIncompatibleProducts()");
                // Same POST and type arguments as the blocking form, started without waiting.
                var task = StartExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, queryParameters), knownIncompatibleProducts, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        #endregion
    }
}
