/*
 * Wraps the agent's cloud-transfer service as typed client calls: creating and deleting snapshots,
 * connecting to the cloud, transferring a volume and reading its progress, reading disk,
 * shadow-copy and driver data, setting volume enablement, clearing change logs and checking for
 * incompatible products. Most operations have a blocking form and a Task-returning Start form.
 * Both forms use the inherited DoInMemoryCalls flag to choose between two paths: an in-memory
 * dispatch by interface and method name with a positional argument list, or an HTTP call built by
 * binding a UriTemplate onto Uri. The Cached reads and the block-stream reads always use HTTP.
 * Warning 1591, which flags missing XML comments, stays off for the whole file.
 */
#pragma warning disable 1591

namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Replay.Common.Contracts.Transfer;
    using Replay.Agent.Contracts.Transfer;
    using WCFClientBase;
    using Replay.Profiling;
    

    /// <summary>
    /// Holds no fields of its own. The address in Uri, the DoInMemoryCalls and
    /// IncludeTimestampIntoRequest flags and every Execute, StartExecute and StreamExecute helper
    /// come from ClientBase, so instances differ only in what reaches those inherited members.
    /// </summary>
    public class CloudTransferManagementAgentClient : ClientBase , ICloudTransferManagementAgentClient
    {





        /// <summary>
        /// Internal, so instances are built inside this assembly. The service address comes from
        /// new Uri(uri, "transferdirecttocloud/"), which follows relative-URI rules. A base ending
        /// in /agent/ gives .../agent/transferdirecttocloud/, while a base ending in /agent with no
        /// trailing slash loses that last segment and gives .../transferdirecttocloud/. Because the
        /// suffix ends in a slash, the resolved Uri does too, and every route below is bound onto
        /// it.
        /// </summary>
        internal CloudTransferManagementAgentClient(IClientAuthentication clientProxy, Uri uri , Boolean doInMemoryCalls ,
            Boolean includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "transferdirecttocloud/")){
            // Every branched operation below reads DoInMemoryCalls when it runs. This value
            // therefore decides whether a call goes through the in-memory helpers by interface and
            // method name or over HTTP with a bound URL.
            DoInMemoryCalls = doInMemoryCalls;
            // Stored for ClientBase; none of the operations in this class read
            // IncludeTimestampIntoRequest themselves.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;

        }
        /// <summary>
        /// Reset the connection state.
        /// </summary>
        public void ResetConnection() {

            // Passes this.Uri, which already ends in transferdirecttocloud/, so the inherited
            // overload receives this service's address rather than the agent address that was
            // handed to the constructor.
            ResetConnection(this.Uri);
        }

        /// <summary>
        /// POSTs connectionInfo for one snapshot set to snapshots/{snapshotSetId}/cloud and returns
        /// nothing. The in-memory path passes both the id and the parameters as arguments. Over
        /// HTTP the id travels only in the URL, and connectionInfo is the whole body.
        /// </summary>
        public void ConnectToCloud(String snapshotSetId,CloudConnectionParameters connectionInfo ){

            // The route is relative; BindByName later places it under Uri, so the full address
            // ends in transferdirecttocloud/snapshots/{encoded id}/cloud.
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud" );
            NameValueCollection queryParameters = new NameValueCollection();
            // The key must spell the template placeholder, because BindByName fills variables by
            // name. Only the HTTP URL sees the encoded value.
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            // Arguments for the in-memory path, kept unencoded and in the order of this method's
            // parameters. No names travel with them, so position alone identifies each value.
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(connectionInfo);
            
            // When true, the call goes through ExecuteInMemoryServiceCall and never touches the
            // URL. When false, the bound URL is POSTed over HTTP. Both branches wrap the call in
            // an identical performance mark.
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID per call, which
                // gives each StartMark a distinct tag to close with EndMark. Any other logger
                // receives the empty string on every call.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The category is WCF and the label is the contract method's full name. The
                // blocking, Start and Cached variants of an operation all pass the same label.
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.ConnectToCloud()");
                // The interface and method are plain strings, so renaming the contract method
                // leaves this call naming the old one without any compile error. Each in-memory
                // call of this operation repeats the same pair.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "ConnectToCloud", parameters);
                // Closes the mark with the same tag string; it is reached only after the in-memory
                // call has returned.
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.ConnectToCloud()");
                // With a single type argument plus a body, the generic type describes the request
                // body, and no response object comes back. The encoded snapshot id is already in
                // the bound URL.
                ExecuteServiceCall<CloudConnectionParameters>(template.BindByName(Uri, queryParameters),connectionInfo,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of ConnectToCloud, with the same route, verb and arguments. The performance
        /// mark closes in a continuation instead of inline.
        /// </summary>
        public Task StartConnectToCloud(String snapshotSetId,CloudConnectionParameters connectionInfo ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(connectionInfo);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.ConnectToCloud()");
                // The untyped StartExecuteInMemoryServiceCall yields a plain Task, matching an
                // operation that produces no value.
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "ConnectToCloud", parameters);
                
                // A ContinueWith with no options runs whether the task succeeds, faults or is
                // canceled. The continuation task itself is discarded, so a caller awaiting the
                // returned task may resume before EndMark has run.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                // Returning the original task rather than the continuation lets the caller observe
                // the service call's own completion and exception.
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.ConnectToCloud()");
                var task= StartExecuteServiceCall<CloudConnectionParameters>(template.BindByName(Uri, queryParameters),connectionInfo,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Starts transferring one volume of a snapshot set by POSTing transferInfo to
        /// snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}, and returns nothing. Both
        /// identifiers are URL segments over HTTP and leading arguments in memory.
        /// </summary>
        public void StartDataTransfer(String snapshotSetId,String volumeName,CloudVolumeTransferParameters transferInfo ){

            // The route has two placeholders, so both keys below must be present before binding.
            // For id s1 and volume v1 the route becomes snapshots/{encoded
            // s1}/cloud/transfervolume/{encoded v1}.
            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            // The volume name goes through the same encoder as the id before it reaches a path
            // segment; the in-memory list receives the raw name.
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            // Three entries: the id, the volume name, then transferInfo, matching this method's
            // parameter order.
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(transferInfo);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.StartDataTransfer()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "StartDataTransfer", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.StartDataTransfer()");
                // Only transferInfo is serialized as the body; the two identifiers already sit in
                // the bound URL.
                ExecuteServiceCall<CloudVolumeTransferParameters>(template.BindByName(Uri, queryParameters),transferInfo,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of StartDataTransfer, sharing its URL, body type, argument list and mark
        /// label.
        /// </summary>
        public Task StartStartDataTransfer(String snapshotSetId,String volumeName,CloudVolumeTransferParameters transferInfo ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(transferInfo);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.StartDataTransfer()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "StartDataTransfer", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.StartDataTransfer()");
                var task= StartExecuteServiceCall<CloudVolumeTransferParameters>(template.BindByName(Uri, queryParameters),transferInfo,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Reads a TransferProgressInfo for a snapshot set with GET
        /// snapshots/{snapshotSetId}/cloud/progress. Unlike the POST operations, both branches hand
        /// their result back to the caller after EndMark.
        /// </summary>
        public TransferProgressInfo GetDataTransferProgress(String snapshotSetId ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/progress" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
                // The generic in-memory overload returns the typed result, which is held only
                // until the mark is closed.
                var result=ExecuteInMemoryServiceCall<TransferProgressInfo>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetDataTransferProgress", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
// Here the single type argument is the response type, because a GET has no body. The POST calls
// above use their single type argument for the request instead.
var result=ExecuteServiceCall<TransferProgressInfo>(template.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of GetDataTransferProgress. The Task&lt;TransferProgressInfo&gt; it returns is
        /// the service call's own task, so its Result is the progress object.
        /// </summary>
        public Task<TransferProgressInfo> StartGetDataTransferProgress(String snapshotSetId ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/progress" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
                // The typed in-memory dispatch already yields Task<TransferProgressInfo>, so the
                // result needs no conversion before it is returned.
                var task= StartExecuteInMemoryServiceCall<TransferProgressInfo>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetDataTransferProgress", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
                var task= StartExecuteServiceCall<TransferProgressInfo>(template.BindByName(Uri, queryParameters), "GET");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Conditional progress read. It never checks DoInMemoryCalls and always issues the HTTP
        /// GET, handing knownETag to the three-argument ExecuteServiceCall overload and returning
        /// that overload's CachedResponse&lt;TransferProgressInfo&gt; as is. In an in-memory
        /// configuration this call still goes over HTTP to Uri.
        /// </summary>
        public CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(String snapshotSetId, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/progress" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            // With no branch, the logger and tag are fetched once at method scope. The mark reuses
            // the GetDataTransferProgress label.
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
            // knownETag is passed through untouched after the verb. This class neither checks nor
            // stores it, so keeping the tag between calls is the caller's job.
            var result = ExecuteServiceCall<TransferProgressInfo>(template.BindByName(Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return result;

        }

        /// <summary>
        /// Task form of the conditional progress read, also HTTP-only; the task's result is the
        /// CachedResponse wrapper rather than a bare TransferProgressInfo.
        /// </summary>
        public Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(String snapshotSetId, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/cloud/progress" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDataTransferProgress()");
            var task= StartExecuteServiceCall<TransferProgressInfo>(template.BindByName(Uri, queryParameters), "GET", knownETag);
            
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            
            return task;

        }

        /// <summary>
        /// Creates a snapshot by POSTing the request to the collection route snapshots and returns
        /// the TakeSnapshotResponse. The route carries no identifier, so the URL has no
        /// placeholder.
        /// </summary>
        public TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request ){

            var template = new UriTemplate("snapshots" );
            // Stays empty because the template has no variables; binding then yields Uri followed
            // by snapshots.
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            var parameters = new List<object>();
            // The in-memory dispatch receives the request as its only argument.
            parameters.Add(request);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.TakeSnapshot()");
                var result=ExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "TakeSnapshot", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.TakeSnapshot()");
// The response type comes first and the body type second, the same order FindIncompatibleProducts
// uses for its two type arguments.
var result=ExecuteServiceCall<TakeSnapshotResponse,TakeSnapshotRequest>(template.BindByName(Uri, queryParameters),request,"POST");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of TakeSnapshot; the Task&lt;TakeSnapshotResponse&gt; handed back is the
        /// underlying call's task, not the logging continuation.
        /// </summary>
        public Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request ){

            var template = new UriTemplate("snapshots" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            var parameters = new List<object>();
            parameters.Add(request);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.TakeSnapshot()");
                // Typed by TakeSnapshotResponse, so the task's result needs no cast.
                var task= StartExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "TakeSnapshot", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.TakeSnapshot()");
                var task= StartExecuteServiceCall<TakeSnapshotResponse,TakeSnapshotRequest>(template.BindByName(Uri, queryParameters),request,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Sends a POST, not a DELETE, carrying the DeleteSnapshotRequest body to
        /// snapshots/{snapshotSetId}. DeleteChangeLogsAndMarkClean is the only operation in this
        /// class that uses the DELETE verb.
        /// </summary>
        public void DeleteSnapshot(String snapshotSetId,DeleteSnapshotRequest request ){

            var template = new UriTemplate("snapshots/{snapshotSetId}" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            // The id comes first and the request second, matching the parameter order; over HTTP
            // only the request becomes the body.
            parameters.Add(request);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteSnapshot()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "DeleteSnapshot", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteSnapshot()");
                // Typed by DeleteSnapshotRequest as the body; nothing is read back.
                ExecuteServiceCall<DeleteSnapshotRequest>(template.BindByName(Uri, queryParameters),request,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of DeleteSnapshot, still a POST with the request body.
        /// </summary>
        public Task StartDeleteSnapshot(String snapshotSetId,DeleteSnapshotRequest request ){

            var template = new UriTemplate("snapshots/{snapshotSetId}" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(request);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteSnapshot()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "DeleteSnapshot", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteSnapshot()");
                var task= StartExecuteServiceCall<DeleteSnapshotRequest>(template.BindByName(Uri, queryParameters),request,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// POSTs with no body to session/retention. It takes no arguments, so the route has no
        /// variables and the in-memory list stays empty.
        /// </summary>
        public void KeepSessionAlive( ){

            var template = new UriTemplate("session/retention" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            // With an empty list, the in-memory dispatch receives zero arguments for
            // KeepSessionAlive.
            var parameters = new List<object>();
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.KeepSessionAlive()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "KeepSessionAlive", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.KeepSessionAlive()");
                // The non-generic overload takes only the URL and the verb, so the POST carries no
                // body and no result is read.
                ExecuteServiceCall(template.BindByName(Uri, queryParameters),"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of KeepSessionAlive, with the same empty argument list and bodiless POST.
        /// </summary>
        public Task StartKeepSessionAlive( ){

            var template = new UriTemplate("session/retention" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            var parameters = new List<object>();
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.KeepSessionAlive()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "KeepSessionAlive", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.KeepSessionAlive()");
                // Untyped StartExecuteServiceCall, the Task counterpart of the bodiless call
                // above.
                var task= StartExecuteServiceCall(template.BindByName(Uri, queryParameters),"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Lists the physical disks behind one volume of a snapshot set with GET
        /// snapshots/{snapshotSetId}/volumes/{volumeName}/disks. The shadowCopyFile, driver,
        /// blocks, enablement and logs routes all share the same
        /// snapshots/{snapshotSetId}/volumes/{volumeName} prefix.
        /// </summary>
        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            // Two in-memory arguments, id then volume; the HTTP GET sends no body.
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
                var result=ExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetVolumePhysicalDisks", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
// A GET overload typed by the response, returning the deserialized collection once the mark
// closes.
var result=ExecuteServiceCall<VolumePhysicalDisksCollection>(template.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of GetVolumePhysicalDisks, with the same two encoded path values and the same
        /// two-entry in-memory list.
        /// </summary>
        public Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
                var task= StartExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetVolumePhysicalDisks", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
                var task= StartExecuteServiceCall<VolumePhysicalDisksCollection>(template.BindByName(Uri, queryParameters), "GET");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// HTTP-only conditional read of the disk list that ignores DoInMemoryCalls. For example,
        /// snapshot s1, volume v1 and a tag the caller kept produce one GET to
        /// .../snapshots/{encoded s1}/volumes/{encoded v1}/disks, with that tag handed to the base
        /// overload.
        /// </summary>
        public CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
            // The three-argument GET overload returns
            // CachedResponse<VolumePhysicalDisksCollection> directly; there is no typed in-memory
            // equivalent on this path.
            var result = ExecuteServiceCall<VolumePhysicalDisksCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return result;

        }

        /// <summary>
        /// Task form of CachedGetVolumePhysicalDisks, likewise skipping the in-memory route.
        /// </summary>
        public Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetVolumePhysicalDisks()");
            var task= StartExecuteServiceCall<VolumePhysicalDisksCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
            
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            
            return task;

        }

        /// <summary>
        /// Reads a ShadowCopyFilesCollection for a volume with GET
        /// .../volumes/{volumeName}/shadowCopyFile. Its steps match GetVolumePhysicalDisks except
        /// for the last route segment, the result type and the mark label.
        /// </summary>
        public ShadowCopyFilesCollection GetShadowCopyFile(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
                // In-memory dispatch under the GetShadowCopyFile method name, with the same two
                // positional arguments as the HTTP route's two variables.
                var result=ExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetShadowCopyFile", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
var result=ExecuteServiceCall<ShadowCopyFilesCollection>(template.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of GetShadowCopyFile; on either branch the returned task is the one the mark's
        /// continuation is attached to.
        /// </summary>
        public Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
                var task= StartExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetShadowCopyFile", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
                var task= StartExecuteServiceCall<ShadowCopyFilesCollection>(template.BindByName(Uri, queryParameters), "GET");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Conditional shadow-copy read over HTTP only. Like the other Cached methods, it has no
        /// in-memory branch and returns the base overload's CachedResponse directly.
        /// </summary>
        public CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
            var result = ExecuteServiceCall<ShadowCopyFilesCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return result;

        }

        /// <summary>
        /// Task form of CachedGetShadowCopyFile, sharing its route, tag handling and mark label.
        /// </summary>
        public Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetShadowCopyFile()");
            var task= StartExecuteServiceCall<ShadowCopyFilesCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
            
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            
            return task;

        }

        /// <summary>
        /// Reads DriverMetadata with GET on snapshots/{snapshotSetId}/volumes/{volumeName}/driver.
        /// SetDriverMetadata POSTs to this same URL, so over HTTP the verb alone separates reading
        /// from writing.
        /// </summary>
        public DriverMetadata GetDriverMetadata(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
                // In memory, the read and the write are instead told apart by the method-name
                // string GetDriverMetadata.
                var result=ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetDriverMetadata", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
var result=ExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of GetDriverMetadata, issuing the same GET on the driver route.
        /// </summary>
        public Task<DriverMetadata> StartGetDriverMetadata(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
                var task= StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "GetDriverMetadata", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
                var task= StartExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters), "GET");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Conditional driver-metadata read over HTTP only, with the cached tag passed through
        /// after the GET verb.
        /// </summary>
        public CachedResponse<DriverMetadata> CachedGetDriverMetadata(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
            var result = ExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return result;

        }

        /// <summary>
        /// Task form of CachedGetDriverMetadata; its result is
        /// CachedResponse&lt;DriverMetadata&gt;.
        /// </summary>
        public Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(String snapshotSetId,String volumeName, string knownETag) {

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.GetDriverMetadata()");
            var task= StartExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters), "GET", knownETag);
            
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            
            return task;

        }

        /// <summary>
        /// Returns a volume's changed-block data as a raw Stream from GET .../blocks/changed.
        /// Unlike the typed reads, it has no DoInMemoryCalls branch and no performance mark, and
        /// nothing here reads or closes the stream, so handling it is left to the caller.
        /// </summary>
        public Stream GetVolumeChangedBlocks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            // StreamExecuteServiceCall hands back the response body as a Stream instead of
            // deserializing it into a type.
            return StreamExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
            
            
        }

        /// <summary>
        /// Task&lt;Stream&gt; form of GetVolumeChangedBlocks, also HTTP-only and without a mark.
        /// </summary>
        public Task<Stream> StartGetVolumeChangedBlocks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            return StartStreamExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
            
            
        }

        /// <summary>
        /// Same steps as GetVolumeChangedBlocks but on the blocks/allocated route, so the stream
        /// carries the allocated-block data instead.
        /// </summary>
        public Stream GetVolumeAllocatedBlocks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            return StreamExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
            
            
        }

        /// <summary>
        /// Task&lt;Stream&gt; form of GetVolumeAllocatedBlocks.
        /// </summary>
        public Task<Stream> StartGetVolumeAllocatedBlocks(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            return StartStreamExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
            
            
        }

        /// <summary>
        /// Writes driverMetadata for a volume by POSTing it to the driver route that
        /// GetDriverMetadata reads from. It passes three in-memory arguments and returns nothing.
        /// </summary>
        public void SetDriverMetadata(String snapshotSetId,String volumeName,DriverMetadata driverMetadata ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(driverMetadata);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetDriverMetadata()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetDriverMetadata", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetDriverMetadata()");
                // Typed by DriverMetadata as the request body; the two identifiers travel only in
                // the bound URL.
                ExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters),driverMetadata,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of SetDriverMetadata, with the same POST and argument order.
        /// </summary>
        public Task StartSetDriverMetadata(String snapshotSetId,String volumeName,DriverMetadata driverMetadata ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(driverMetadata);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetDriverMetadata()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetDriverMetadata", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetDriverMetadata()");
                var task= StartExecuteServiceCall<DriverMetadata>(template.BindByName(Uri, queryParameters),driverMetadata,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// POSTs a VolumeEnablement for one volume within a snapshot set to
        /// .../volumes/{volumeName}/enablement. SetGlobalVolumeEnablement sends the same body type
        /// to a route without the snapshot segment.
        /// </summary>
        public void SetVolumeEnablement(String snapshotSetId,String volumeName,VolumeEnablement enablement ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(enablement);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetVolumeEnablement()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetVolumeEnablement", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetVolumeEnablement()");
                // The VolumeEnablement value is the whole body; no response is read.
                ExecuteServiceCall<VolumeEnablement>(template.BindByName(Uri, queryParameters),enablement,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of SetVolumeEnablement, with the three arguments in the same order.
        /// </summary>
        public Task StartSetVolumeEnablement(String snapshotSetId,String volumeName,VolumeEnablement enablement ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            parameters.Add(enablement);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetVolumeEnablement()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetVolumeEnablement", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetVolumeEnablement()");
                var task= StartExecuteServiceCall<VolumeEnablement>(template.BindByName(Uri, queryParameters),enablement,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Sets enablement for a volume outside any snapshot set. The route
        /// volumes/{volumeName}/enablement sits directly under Uri, so only volumeName is bound and
        /// the in-memory list holds two entries.
        /// </summary>
        public void SetGlobalVolumeEnablement(String volumeName,VolumeEnablement enablement ){

            // No snapshots/ prefix here: for volume v1 the address is
            // .../transferdirecttocloud/volumes/{encoded v1}/enablement.
            var template = new UriTemplate("volumes/{volumeName}/enablement" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(volumeName);
            parameters.Add(enablement);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetGlobalVolumeEnablement()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetGlobalVolumeEnablement", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetGlobalVolumeEnablement()");
                ExecuteServiceCall<VolumeEnablement>(template.BindByName(Uri, queryParameters),enablement,"POST");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of SetGlobalVolumeEnablement, sharing its single-variable route.
        /// </summary>
        public Task StartSetGlobalVolumeEnablement(String volumeName,VolumeEnablement enablement ){

            var template = new UriTemplate("volumes/{volumeName}/enablement" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(volumeName);
            parameters.Add(enablement);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetGlobalVolumeEnablement()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "SetGlobalVolumeEnablement", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.SetGlobalVolumeEnablement()");
                var task= StartExecuteServiceCall<VolumeEnablement>(template.BindByName(Uri, queryParameters),enablement,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// Clears a volume's change logs with an HTTP DELETE to .../volumes/{volumeName}/logs,
        /// sending no body and returning nothing. It is the only operation here that uses the
        /// DELETE verb.
        /// </summary>
        public void DeleteChangeLogsAndMarkClean(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteChangeLogsAndMarkClean()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "DeleteChangeLogsAndMarkClean", parameters);
                performanceLogger.EndMark(tag);
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteChangeLogsAndMarkClean()");
                // The non-generic overload with DELETE sends the URL only, with no body and no
                // result.
                ExecuteServiceCall(template.BindByName(Uri, queryParameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
            
            
        }

        /// <summary>
        /// Task form of DeleteChangeLogsAndMarkClean, with the same DELETE and two-entry in-memory
        /// list.
        /// </summary>
        public Task StartDeleteChangeLogsAndMarkClean(String snapshotSetId,String volumeName ){

            var template = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs" );
            NameValueCollection queryParameters = new NameValueCollection();
            queryParameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            
            queryParameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            
            var parameters = new List<object>();
            parameters.Add(snapshotSetId);
            parameters.Add(volumeName);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteChangeLogsAndMarkClean()");
                var task= StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "DeleteChangeLogsAndMarkClean", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.DeleteChangeLogsAndMarkClean()");
                var task= StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "DELETE");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }

        /// <summary>
        /// POSTs the caller's known IncompatibleProductCollection to incompatibleProducts and
        /// returns the service's collection of the same type. The route has no variables, so all
        /// input is in the body.
        /// </summary>
        public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts ){

            var template = new UriTemplate("incompatibleProducts" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            var parameters = new List<object>();
            parameters.Add(knownIncompatibleProducts);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.FindIncompatibleProducts()");
                var result=ExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "FindIncompatibleProducts", parameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.FindIncompatibleProducts()");
// Request and response share a type, so both generic arguments are IncompatibleProductCollection.
var result=ExecuteServiceCall<IncompatibleProductCollection,IncompatibleProductCollection>(template.BindByName(Uri, queryParameters),knownIncompatibleProducts,"POST");
                performanceLogger.EndMark(tag);
                return result;
            }
            
        }

        /// <summary>
        /// Task form of FindIncompatibleProducts; on either branch the task's result is the
        /// service's collection.
        /// </summary>
        public Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts ){

            var template = new UriTemplate("incompatibleProducts" );
            NameValueCollection queryParameters = new NameValueCollection();
            
            
            var parameters = new List<object>();
            parameters.Add(knownIncompatibleProducts);
            
            if (DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.FindIncompatibleProducts()");
                var task= StartExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ICloudTransferManagement", "FindIncompatibleProducts", parameters);
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            } else {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag,"WCF", "Replay.Agent.Contracts.Transfer.ICloudTransferManagement.FindIncompatibleProducts()");
                var task= StartExecuteServiceCall<IncompatibleProductCollection,IncompatibleProductCollection>(template.BindByName(Uri, queryParameters),knownIncompatibleProducts,"POST");
                
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                
                return task;
            }
            
        }


    }
}
#pragma warning restore 1591
