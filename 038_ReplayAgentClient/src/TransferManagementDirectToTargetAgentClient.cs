/*
 * Exposes the agent's snapshot and transfer service through one client class, with every operation
 * routed either to an in-process dispatcher or to an HTTP endpoint. Each operation fills a
 * relative UriTemplate under the resolved base Uri, encodes the path values into a
 * NameValueCollection, and keeps the raw values in an ordered argument list for the in-memory
 * route. DoInMemoryCalls, set in the constructor, picks the route on every call. Non-stream calls
 * are wrapped in a performance StartMark/EndMark pair sharing one tag. Most operations come as a
 * blocking call plus a Task-returning Start twin, and some also have ETag-based Cached variants or
 * Stream-returning forms.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Threading.Tasks;

    using WCFClientBase;

    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Transfer;
    using Replay.Profiling;

    /// <summary>
    /// <para>Client for Agent.Contracts.Transfer.ITransferManagementDirectToTarget.</para>
    /// <para>Provides the functionality to fetch a snapshot, transfer the dirty information of the snapshot, remove the snapshot.</para>
    /// <para>This client must be authenticated using the header Verb.Resource.GetTransferManagementAgent before the methods may be called.</para>
    /// <para>This client will report itself to the specified service and selected instance using a header.</para>
    /// </summary>
    public class TransferManagementDirectToTargetAgentClient : ClientBase, ITransferManagementDirectToTargetAgentClient
    {
        /// <summary>
        /// Internal, so instances come from inside this assembly. The base address is made by
        /// resolving "transferdirecttotarget/" against uri with standard Uri rules. A uri whose
        /// path ends in a slash, such as one ending in agent/, gains the segment as
        /// agent/transferdirecttotarget/. A uri ending in agent without a slash has that last
        /// segment replaced instead. The trailing slash on the added segment lets later templates
        /// such as "snapshots" append under it rather than replace it.
        /// </summary>
        internal TransferManagementDirectToTargetAgentClient(
            IClientAuthentication clientProxy,
            Uri uri,
            bool doInMemoryCalls,
            bool includeTimestampIntoRequest
            )
            :
            base(clientProxy, new System.Uri(uri, "transferdirecttotarget/"))
        {
            // Both flags are copied from the constructor arguments. DoInMemoryCalls is read at the
            // start of every non-stream, non-cached operation to choose between the in-process
            // dispatcher and the HTTP request.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes the already resolved Uri, which includes the transferdirecttotarget/ segment, so
        /// the reset targets the same address that every operation's template is bound against.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }

        /// <summary>
        /// <para>Uninterruptabily and atomically executes .NET VSS writers's freeze, snapshot and thaw. Returns the requested snapshot.</para>
        /// </summary>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request)
        {
            // The template is relative. BindByName later joins it to the base address, giving the
            // base followed by snapshots, with no variables to fill.
            var uriTemplate = new System.UriTemplate("snapshots");
            // Stays empty because "snapshots" has no {name} placeholders. BindByName still needs a
            // collection, even when it holds no entries.
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // The in-memory dispatcher gets the operation's arguments as a positional list, so the
            // order of the Add calls must match the parameter order of the contract operation.
            // Here that is a single request object.
            var args = new List<object>();

            args.Add(request);

            // When true, the request never goes over HTTP. The contract name and operation name
            // strings pick the target, and the template and parameters built above go unused on
            // this route.
            if (DoInMemoryCalls)
            {
                // Taken from the static Current accessor on each call, so whichever logger is
                // current at that moment receives both the start and the end mark.
                var performanceLogger = WebPerformanceLogger.Current;
                // The empty string is the default tag for loggers of any other type.
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    // Only the WebPerformanceLoggerImplementation type gets a fresh GUID string,
                    // 36 characters in hyphenated form, which keeps concurrent calls to the same
                    // operation apart under that logger.
                    tag = Guid.NewGuid().ToString();
                }

                // The label is the contract's full name plus the operation name and "()". It is
                // the same label on both routes, so in-memory and HTTP timings of one operation
                // share a name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.TakeSnapshot()");

                // The generic argument is the expected response type. The dispatcher finds the
                // operation by the two name strings and receives the argument list built above.
                var response = ExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "TakeSnapshot", args);

                // Uses the same tag as StartMark so the logger can pair the two marks. The
                // response is only returned after the end mark.
                performanceLogger.EndMark(tag);

                return response;
            }

            // The HTTP route. It repeats the logger and tag setup in the shorter
            // conditional-expression form, with the same result as the if-form above: a GUID for
            // WebPerformanceLoggerImplementation and empty otherwise.
            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.TakeSnapshot()");

            // The first generic argument is the response type and the second is the body type. The
            // request object is sent as the POST body to the bound snapshots address, and the
            // deserialized TakeSnapshotResponse is returned.
            var httpResponse = ExecuteServiceCall<TakeSnapshotResponse, TakeSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");

            // The end mark is set after the blocking call has returned its result.
            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously uninterruptabily and atomically executes .NET VSS writers's freeze, snapshot and thaw. Returns the requested snapshot.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request)
        {
            // Same relative template as the blocking TakeSnapshot, so both forms reach the same
            // endpoint with the same verb.
            var uriTemplate = new System.UriTemplate("snapshots");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var args = new List<object>();

            // Positional argument list for the in-memory dispatcher, holding just the request, as
            // in the blocking form.
            args.Add(request);

            if (DoInMemoryCalls)
            {
                // Logger and tag are captured in locals because the continuation below runs later,
                // possibly on another thread, and must end the mark under exactly this tag.
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.TakeSnapshot()");

                // Starts the in-process call and returns at once with a task whose result type is
                // TakeSnapshotResponse.
                var t = StartExecuteInMemoryServiceCall<TakeSnapshotResponse>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "TakeSnapshot", args);

                // ContinueWith with default options runs the lambda however the task ends:
                // completed, faulted or cancelled. The mark is therefore closed even when the call
                // fails. The continuation task it creates is discarded.
                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                // The original task is returned, not the continuation, so callers see the call's
                // own result or exception. Nothing orders the EndMark relative to the caller's own
                // continuation.
                return t;
            }

            {
                // Unlabelled block for the HTTP route. It is needed because the names
                // performanceLogger, tag and t are already declared inside the if-block above.
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.TakeSnapshot()");

                // Asynchronous POST of the request body to the bound snapshots address. As in the
                // blocking form, the generic arguments are response type first and body type
                // second.
                var t = StartExecuteServiceCall<TakeSnapshotResponse, TakeSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                // As on the in-memory route, the caller gets the service task itself, and the
                // timing continuation hangs off it.
                return t;
            }
        }
        /// <summary>
        /// <para>Handles interrupted tapshot operations that haven't yet successfully executed a remove snapshot operation.</para>
        /// <para>Executes .net writer's thaw and delete the snapshot from the shadow copy set.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            // {snapshotSetId} is a path variable. BindByName replaces it with the entry of the
            // same name in parameters, so the key added below must match the placeholder text
            // exactly.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // The URL gets the ParameterEncoder form of the id, while the args list below gets the
            // raw string. The in-memory route therefore never sees the encoded form.
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            // Id first, then request, in the order the contract operation declares them for the
            // in-memory dispatcher.
            args.Add(snapshotSetId);
            args.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteSnapshot()");

                // Non-generic overload because the operation returns nothing. Completion without
                // an exception is the only result.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "DeleteSnapshot", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteSnapshot()");

                // Sent as a POST with the DeleteSnapshotRequest as body to snapshots/{id}, not as
                // an HTTP DELETE. For an id of abc, the target is the base address followed by
                // snapshots/abc.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), request, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously handles interrupted tapshot operations that haven't yet successfully executed a remove snapshot operation.</para>
        /// <para>Executes .net writer's thaw and delete the snapshot from the shadow copy set.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            // Same path and verb as the blocking DeleteSnapshot, so the two stay interchangeable.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // Encoding happens before binding, so the value placed in the path is whatever
            // ParameterEncoder.Encode returns for the id.
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteSnapshot()");

                // Returns a plain Task, since the operation produces no value.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "DeleteSnapshot", args);

                // The timing mark ends once the delete task finishes in any state. A caller
                // waiting on the returned task is not waiting on this continuation.
                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteSnapshot()");

                // With a single generic argument this overload takes the body type,
                // DeleteSnapshotRequest, and not a response type. Compare TakeSnapshot, where two
                // arguments mean response then body.
                var t = StartExecuteServiceCall<DeleteSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Notifies the O3E Agent that the connection to Management should be kept alive for another full timeout period until the client resets the timer with a new call.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void KeepSessionAlive()
        {
            // A fixed path with no placeholders, so the collection below stays empty and the same
            // address is hit on every call.
            var uriTemplate = new System.UriTemplate("session/retention");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // Left empty, so the in-memory dispatcher is called with zero positional arguments,
            // matching an operation that takes none.
            var args = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.KeepSessionAlive()");

                // Void in-process call. Each call is independent and carries no state beyond the
                // logger tag.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "KeepSessionAlive", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.KeepSessionAlive()");

                // POST with no body. Only the address and verb are passed, which selects the
                // body-less overload.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously notifies the O3E Agent that the connection to Management should be kept alive for another full timeout period until the client resets the timer with a new call.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartKeepSessionAlive()
        {
            var uriTemplate = new System.UriTemplate("session/retention");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // Empty argument list, as in the blocking form.
            var args = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.KeepSessionAlive()");

                // The in-memory route returns a non-generic Task for this value-less operation.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "KeepSessionAlive", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.KeepSessionAlive()");

                // Asynchronous body-less POST to session/retention. The returned task completes
                // when the request does.
                var t = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Gets the physical disks of the shadowcopy of the volume volumeName.</para>
        /// </summary>
        /// <returns>Physical disks volume refers to.</returns>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            // Two path variables. With snapshotSetId abc and volumeName vol1, and assuming both
            // encode unchanged, this binds to the base address followed by
            // snapshots/abc/volumes/vol1/disks.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            // Volume names are encoded too, which matters for names whose characters are not
            // path-safe.
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            // Raw id then raw volume name, the positional order the in-memory dispatcher expects.
            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

                // Typed in-process call returning the disks collection directly, without any ETag
                // handling.
                var response = ExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetVolumePhysicalDisks", args);

                performanceLogger.EndMark(tag);

                return response;
            }

            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

            // GET with no body. The single generic argument here is the response type, because
            // this overload sends no payload.
            var httpResponse = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");

            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously gets the physical disks of the shadowcopy of the volume volumeName.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            // Same template as the blocking and cached forms of GetVolumePhysicalDisks, so all
            // four variants address one resource.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

                // Task typed by the collection. The result is read from the returned task.
                var t = StartExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetVolumePhysicalDisks", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

                // Asynchronous GET of the disks collection. The timing continuation below is
                // attached to this same task.
                var t = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Cached version of GetVolumePhysicalDisks.</para>
        /// <para>Gets the physical disks of the shadowcopy of the volume volumeName.</para>
        /// </summary>
        /// <returns>Physical disks volume refers to.</returns>
        public CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            // The cached form binds the same disks address as the uncached one. Only the extra
            // knownETag argument differs.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            // The list is filled below, but this variant has no in-memory branch, so the request
            // goes over HTTP even when DoInMemoryCalls is true.
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            // The marks use the uncached operation's label, so cached and uncached timings of
            // GetVolumePhysicalDisks are recorded under one name.
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

            // knownETag goes to the ETag-aware overload of ExecuteServiceCall, which returns a
            // CachedResponse wrapper rather than the bare collection. How a matching tag is
            // treated is decided in that overload.
            var response = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return response;
        }

        /// <summary>
        /// <para>Asynchronously cached version of GetVolumePhysicalDisks.</para>
        /// <para>Gets the physical disks of the shadowcopy of the volume volumeName.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
        {
            // Asynchronous counterpart of the cached read, again with no in-memory route.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetVolumePhysicalDisks()");

            // Same ETag-aware GET, started asynchronously. The task's result type is
            // CachedResponse of the collection.
            var t = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            // Ends the shared-label timing mark whenever the conditional GET finishes, successful
            // or not.
            t.ContinueWith(
                (task) =>
                {
                    performanceLogger.EndMark(tag);
                }
            );

            return t;
        }

        /// <summary>
        /// <para>Gets the driver metadata of the volume.</para>
        /// </summary>
        /// <returns>Replay metadata of current driver version.</returns>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName)
        {
            // The .../driver path is shared with SetDriverMetadata. A GET here reads what a POST
            // to the same address writes.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

                // The in-process route returns the DriverMetadata directly, given the two raw path
                // values in order.
                var response = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetDriverMetadata", args);

                performanceLogger.EndMark(tag);

                return response;
            }

            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

            // Blocking GET of the driver resource. The generic argument is the response type.
            var httpResponse = ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), "GET");

            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously gets the driver metadata of the volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName)
        {
            // Template identical to the blocking GetDriverMetadata.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

                // Starts the in-process read. The returned task carries the DriverMetadata.
                var t = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetDriverMetadata", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

                // Asynchronous GET over HTTP. The EndMark continuation is chained to this task.
                var t = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), "GET");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Cached version of GetDriverMetadata.</para>
        /// <para>Gets the driver metadata of the volume.</para>
        /// </summary>
        /// <returns>Replay metadata of current driver version.</returns>
        public CachedResponse<DriverMetadata> CachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag)
        {
            // The cached driver read uses the same address as the plain read and always goes over
            // HTTP.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // Labelled as GetDriverMetadata, so cached reads count with uncached ones in the
            // logger.
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

            // Passes the caller's last known tag to the ETag-aware overload, which returns
            // CachedResponse of DriverMetadata.
            var response = ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return response;
        }

        /// <summary>
        /// <para>Asynchronously cached version of GetDriverMetadata.</para>
        /// <para>Gets the driver metadata of the volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDriverMetadata()");

            // Asynchronous conditional GET. The caller must supply knownETag on every call,
            // because the client keeps no tag of its own.
            var t = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            t.ContinueWith(
                (task) =>
                {
                    performanceLogger.EndMark(tag);
                }
            );

            return t;
        }

        /// <summary>
        /// <para>Returns a stream of the changed blocks of the specified volume.</para>
        /// </summary>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName)
        {
            // The blocks/changed path selects the changed-block stream. GetVolumeAllocatedBlocks
            // uses blocks/allocated on the same volume.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // Streams skip both the in-memory route and the performance marks. The Stream is
            // handed back to the caller, and nothing in this method closes it.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        /// <summary>
        /// <para>Asynchronously returns a stream of the changed blocks of the specified volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task<Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName)
        {
            // Same changed-blocks address as the blocking form.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // Returns a Task of Stream. The stream is available once the task completes, and
            // reading it is left to the caller.
            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        /// <summary>
        /// <para>Returns a stream of the all the blocks in the volume.</para>
        /// </summary>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            // Differs from GetVolumeChangedBlocks only in the final segment, allocated instead of
            // changed.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // A blocking GET that returns the response stream directly, with no timing and no
            // DoInMemoryCalls check.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        /// <summary>
        /// <para>Asynchronously returns a stream of the all the blocks in the volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task<Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
        {
            // Same address as the blocking allocated-blocks call.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // Asynchronous stream GET. Like the other stream operations, it is not timed.
            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
        }

        /// <summary>
        /// <para>Sets the driver metadata of the volume.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            // Writes to the same .../driver address that GetDriverMetadata reads. The verb decides
            // which of the two operations runs.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // The metadata is the third positional argument, after the id and volume name,
            // matching the contract operation's parameters.
            args.Add(driverMetadata);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetDriverMetadata()");

                // Void in-process call. The DriverMetadata object itself is placed in the argument
                // list.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetDriverMetadata", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetDriverMetadata()");

                // POST with driverMetadata as the body. The two path values travel only in the
                // URL.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously sets the driver metadata of the volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            // Same template and values as the blocking setter.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            args.Add(driverMetadata);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetDriverMetadata()");

                // Non-generic task, since setting metadata returns nothing.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetDriverMetadata", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetDriverMetadata()");

                // Here the generic argument is the body type, DriverMetadata, since the call has
                // no response value.
                var t = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Enables or disables (or activates as first phase) O3E for a volume.</para>
        /// </summary>
        /// <remarks>
        /// <para>The method has to be called in this sequence:
        ///     1) Disable
        ///     2) Activate
        ///     3) Enable
        /// </para>
        /// </remarks>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            // The .../enablement path is scoped to a snapshot set and volume.
            // SetGlobalVolumeEnablement uses volumes/{volumeName}/enablement without the snapshot
            // part.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // The VolumeEnablement value is the third positional argument for the in-memory
            // dispatcher.
            args.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetVolumeEnablement()");

                // Nothing in this client checks the Disable, Activate, Enable order described
                // above. Each call is sent as given.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetVolumeEnablement", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetVolumeEnablement()");

                // POST with the enablement value serialized as the body.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), enablement, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously enables, disables (or activates as first phase) O3E for a volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>The method has to be called in this sequence:
        ///     1) Disable
        ///     2) Activate
        ///     3) Enable
        /// </para>
        /// </remarks>
        public Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            // Same address as the blocking enablement setter.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            args.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetVolumeEnablement()");

                // Void in-process task. As with the blocking form, no order of enablement calls is
                // checked here.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetVolumeEnablement", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetVolumeEnablement()");

                // Generic argument VolumeEnablement is the body type for this body-only POST.
                var t = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Enables or disables (or activates as first phase) O3E for given volume during O3E's data transfer</para>
        /// </summary>
        /// <remarks>
        /// <para>The method has to be called in this sequence:
        ///     1) Disable
        ///     2) Activate
        ///     Only update to trackchanges should be possible after activation
        /// </para>
        /// </remarks>
        public void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            // Only one placeholder, so no snapshot id appears in the URL. The same volume name
            // always binds to the same address, whatever snapshot is active.
            var uriTemplate = new System.UriTemplate("volumes/{volumeName}/enablement");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(volumeName);
            // Two positional arguments, volume name then enablement, since there is no snapshot id
            // to pass.
            args.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetGlobalVolumeEnablement()");

                // Void in-process call with the volume name and enablement value.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetGlobalVolumeEnablement", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetGlobalVolumeEnablement()");

                // POST of the enablement value to volumes/{volumeName}/enablement.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), enablement, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously enables, disables (or activates as first phase) O3E for given volume during O3E's data transfer</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>The method has to be called in this sequence:
        ///     1) Disable
        ///     2) Activate
        ///     Only update to trackchanges should be possible after activation
        /// </para>
        /// </remarks>
        public Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            // Template matches the blocking global setter.
            var uriTemplate = new System.UriTemplate("volumes/{volumeName}/enablement");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(volumeName);
            args.Add(enablement);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetGlobalVolumeEnablement()");

                // Non-generic task for the value-less global enablement call.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "SetGlobalVolumeEnablement", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.SetGlobalVolumeEnablement()");

                // Body type VolumeEnablement. The task completes when the POST does.
                var t = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Deletes the change logger's logs, mark the volume clean.</para>
        /// </summary>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            // The .../logs path. This operation acts on it with an HTTP DELETE rather than a POST.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            // Raw id then volume name for the in-process route.
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");

                // Void in-process call. There is no request object, only the two identifiers.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "DeleteChangeLogsAndMarkClean", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");

                // DELETE with no body. The target is fully identified by the two encoded path
                // values.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously deletes the change logger's logs, mark the volume clean.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            // Same logs address as the blocking form.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");

                // Starts the in-process delete and returns a non-generic task.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "DeleteChangeLogsAndMarkClean", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.DeleteChangeLogsAndMarkClean()");

                // Asynchronous body-less DELETE of the logs resource.
                var t = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Finds incompatible DR landing zone products (third party applications that break O3E protected volumes)</para>
        /// <para>Checks currently running processes, open file handles, and service dependencies</para>
        /// </summary>
        /// <returns>List of incompatible products with their executable path or service instance depending on incompatibility.</returns>
        /// <remarks>
        /// <para>This is a list of known incompatible products that identify compatibility</para>
        /// <para>issues starting with RMP V3.0 SP1. Not all items (e.g., log or file entries)</para>
        /// <para>can be scanned before activation.</para>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            // A fixed path with no placeholders. The known-products list travels in the body, not
            // the URL.
            var uriTemplate = new System.UriTemplate("incompatibleProducts");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var args = new List<object>();

            // The collection of known products is the operation's only argument.
            args.Add(knownIncompatibleProducts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.FindIncompatibleProducts()");

                // The in-process route returns an IncompatibleProductCollection, the same type as
                // the argument.
                var response = ExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "FindIncompatibleProducts", args);

                performanceLogger.EndMark(tag);

                return response;
            }

            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.FindIncompatibleProducts()");

            // Both generic arguments are IncompatibleProductCollection: the response type first,
            // then the body type. The known list goes in the POST and a collection of the same
            // type comes back.
            var httpResponse = ExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");

            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously finds incompatible DR landing zone products (third party applications that break O3E protected volumes)</para>
        /// <para>Checks currently running processes, open file handles, and service dependencies</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>This is a list of known incompatible products that identify compatibility</para>
        /// <para>issues starting with RMP V3.0 SP1. Not all items (e.g., log or file entries)</para>
        /// <para>can be scanned before activation.</para>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            // Same incompatibleProducts path as the blocking call.
            var uriTemplate = new System.UriTemplate("incompatibleProducts");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var args = new List<object>();

            args.Add(knownIncompatibleProducts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.FindIncompatibleProducts()");

                // Typed task whose result is the returned product collection.
                var t = StartExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "FindIncompatibleProducts", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.FindIncompatibleProducts()");

                // Asynchronous POST using the same response-then-body generic pair as the blocking
                // form.
                var t = StartExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Connect virtual disks to the RO3E device interface.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void ConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo)
        {
            // The .../o3e path, keyed only by snapshot set. Connection parameters go in the body.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);
            // Id then connection parameters, the positional order for the in-memory dispatcher.
            args.Add(connectionInfo);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.ConnectToO3EDevice()");

                // Void in-process call. Success is signalled only by returning without an
                // exception.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "ConnectToO3EDevice", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.ConnectToO3EDevice()");

                // POST of the O3EConnectionParameters body to snapshots/{id}/o3e.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), connectionInfo, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously connect virtual disks to the RO3E device interface.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo)
        {
            // Same o3e address as the blocking connect.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(connectionInfo);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.ConnectToO3EDevice()");

                // Starts the in-process connect and returns a task with no result value.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "ConnectToO3EDevice", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.ConnectToO3EDevice()");

                // Generic argument O3EConnectionParameters names the body type for this value-less
                // POST.
                var t = StartExecuteServiceCall<O3EConnectionParameters>(uriTemplate.BindByName(Uri, parameters), connectionInfo, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Starts the transfer of change journal data first, then the non-indexed volume regions.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void StartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo)
        {
            // The transfervolume/{volumeName} address under o3e. CancelDataTransfer targets the
            // same path with DELETE, so the verb alone separates start from cancel.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // The transfer parameters follow the id and volume name in the positional list.
            args.Add(transferInfo);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.StartDataTransfer()");

                // Void in-process call that returns once the dispatcher returns. Progress is read
                // separately through GetDataTransferProgress.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "StartDataTransfer", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.StartDataTransfer()");

                // POST with the transfer parameters as body. The same address with DELETE cancels.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), transferInfo, "POST");

                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// <para>Asynchronously starts the transfer of change journal data first, then the non-indexed volume regions.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartStartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo)
        {
            // Same transfervolume address as the blocking StartDataTransfer.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            args.Add(transferInfo);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.StartDataTransfer()");

                // Returns a non-generic task for the in-process start of the transfer.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "StartDataTransfer", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.StartDataTransfer()");

                // Generic argument is the body type, O3EVolumeTransferParameters. The task carries
                // no result.
                var t = StartExecuteServiceCall<O3EVolumeTransferParameters>(uriTemplate.BindByName(Uri, parameters), transferInfo, "POST");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Return the knowns bits about the progress of DR data transfer</para>
        /// </summary>
        /// <returns>Information describing the transfer progress of the current volume.</returns>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public TransferProgressInfo GetDataTransferProgress(string snapshotSetId)
        {
            // The progress path is keyed by snapshot set only. Unlike the start and cancel calls,
            // no volume name appears.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            // A single positional argument, the raw snapshot set id.
            args.Add(snapshotSetId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

                // The in-process route returns TransferProgressInfo directly, with no ETag.
                var response = ExecuteInMemoryServiceCall<TransferProgressInfo>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetDataTransferProgress", args);

                performanceLogger.EndMark(tag);

                return response;
            }

            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

            // Body-less GET returning TransferProgressInfo.
            var httpResponse = ExecuteServiceCall<TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET");

            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously return the knowns bits about the progress of DR data transfer</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId)
        {
            // Same progress address as the blocking read.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

                // Typed task whose result is the progress snapshot at the time the call is served.
                var t = StartExecuteInMemoryServiceCall<TransferProgressInfo>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetDataTransferProgress", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

                // Asynchronous GET of progress. The timing mark is closed by the continuation
                // below.
                var t = StartExecuteServiceCall<TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Cached version of GetDataTransferProgress.</para>
        /// <para>Return the knowns bits about the progress of DR data transfer</para>
        /// </summary>
        /// <returns>Information describing the transfer progress of the current volume.</returns>
        public CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            // Same progress address, queried through the ETag-aware path. There is no in-memory
            // branch, so this always uses HTTP.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // Labelled GetDataTransferProgress, so cached and uncached progress polls are timed
            // under one name.
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

            // Passes knownETag to the overload that returns CachedResponse of
            // TransferProgressInfo. How a repeated poll with an unchanged tag is answered is
            // decided in that overload.
            var response = ExecuteServiceCall<TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return response;
        }

        /// <summary>
        /// <para>Asynchronously cached version of GetDataTransferProgress.</para>
        /// <para>Return the knowns bits about the progress of DR data transfer</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag)
        {
            // Asynchronous cached progress read at the same address.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/progress");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            var args = new List<object>();

            args.Add(snapshotSetId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetDataTransferProgress()");

            // Conditional GET started without blocking. The result is the CachedResponse wrapper
            // rather than the bare progress object.
            var t = StartExecuteServiceCall<TransferProgressInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            t.ContinueWith(
                (task) =>
                {
                    performanceLogger.EndMark(tag);
                }
            );

            return t;
        }

        /// <summary>
        /// <para>Abort data transfer phase.</para>
        /// </summary>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public void CancelDataTransfer(string snapshotSetId, string volumeName)
        {
            // The same transfervolume address that StartDataTransfer POSTs to, here used with
            // DELETE.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            // Id then volume name, with no body object, for the in-process cancel.
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.CancelDataTransfer()");

                // Void in-process cancel. The dispatcher gets only the two identifiers.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "CancelDataTransfer", args);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.CancelDataTransfer()");

                // Body-less DELETE on the transfer address, the counterpart of StartDataTransfer's
                // POST.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");

                performanceLogger.EndMark(tag);
            }
        }
        /// <summary>
        /// <para>Asynchronously abort data transfer phase.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task StartCancelDataTransfer(string snapshotSetId, string volumeName)
        {
            // Same address as the blocking cancel.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.CancelDataTransfer()");

                // Non-generic task for the in-process cancel.
                var t = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "CancelDataTransfer", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.CancelDataTransfer()");

                // Asynchronous DELETE. The timing continuation below ends the mark however the
                // cancel completes.
                var t = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Returns the highly optimized written individual snapshot bitmap for the specified volume.</para>
        /// </summary>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Stream GetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName)
        {
            // The .../o3e/bitmap/{volumeName} address. Unlike the block streams under volumes/,
            // this one is fetched with POST.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/bitmap/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // POST with no body that returns the response as a Stream, without timing marks or an
            // in-memory route.
            return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
        }

        /// <summary>
        /// <para>Asynchronously returns the highly optimized written individual snapshot bitmap for the specified volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        /// <remarks>
        /// <para>Authenticated using the header Verb.Resource.GetTransferManagementAgent.</para>
        /// </remarks>
        public Task<Stream> StartGetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName)
        {
            // Same bitmap address and verb as the blocking form.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/o3e/bitmap/{volumeName}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);
            // Asynchronous stream POST. The Stream comes back through the task and is left open
            // for the caller.
            return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
        }

        /// <summary>
        /// <para>Returns the shadow copy file of the specific volume.</para>
        /// </summary>
        /// <returns>Shadow copy file for the passed volume in the snapshot.</returns>
        /// <exception cref="Replay.Common.Contracts.Exceptions.BadRequestException"><para>See the faults description; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.CommunicationException"><para>Client-server communication failed.</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.InternalServerErrorException"><para>Server-side error; string content in the form of "&lt;return-value&gt;\r\n&lt;verbose-text&gt;".</para></exception>
        /// <exception cref="Replay.Common.Contracts.Exceptions.ResourceNotFoundException"><para>The requested resource couldn't be found; string content in the form of "&lt;hresult:dword&gt;\r\n&lt;message-text&gt;".</para></exception>
        public ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            // The .../shadowCopyFile address for a volume within a snapshot set, shared by the
            // plain, async and cached reads.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            // Raw id then volume name for the in-process route.
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

                // The in-process route returns the ShadowCopyFilesCollection directly.
                var response = ExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetShadowCopyFile", args);

                performanceLogger.EndMark(tag);

                return response;
            }

            var httpPerformanceLogger = WebPerformanceLogger.Current;
            var httpTag = (httpPerformanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            httpPerformanceLogger.StartMark(httpTag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

            // Body-less GET whose single generic argument is the response type.
            var httpResponse = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");

            httpPerformanceLogger.EndMark(httpTag);

            return httpResponse;
        }

        /// <summary>
        /// <para>Asynchronously returns the shadow copy file of the specific volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            // Same shadowCopyFile address as the blocking read.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = string.Empty;
                if (performanceLogger is WebPerformanceLoggerImplementation)
                {
                    tag = Guid.NewGuid().ToString();
                }

                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

                // Typed in-process task returning the collection.
                var t = StartExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget", "GetShadowCopyFile", args);

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

                // Asynchronous GET. The EndMark continuation is attached to the task returned
                // here.
                var t = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");

                t.ContinueWith(
                    (task) =>
                    {
                        performanceLogger.EndMark(tag);
                    }
                );

                return t;
            }
        }

        /// <summary>
        /// <para>Cached version of GetShadowCopyFile.</para>
        /// <para>Returns the shadow copy file of the specific volume.</para>
        /// </summary>
        /// <returns>Shadow copy file for the passed volume in the snapshot.</returns>
        public CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            // The cached read of shadowCopyFile always goes over HTTP, whatever DoInMemoryCalls
            // holds.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // Shares the GetShadowCopyFile label, so cached reads are timed together with uncached
            // ones.
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

            // Hands knownETag to the ETag-aware overload and returns its CachedResponse wrapper.
            var response = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            performanceLogger.EndMark(tag);

            return response;
        }

        /// <summary>
        /// <para>Asynchronously cached version of GetShadowCopyFile.</para>
        /// <para>Returns the shadow copy file of the specific volume.</para>
        /// </summary>
        /// <returns>A task object.</returns>
        public Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
        {
            // Asynchronous cached counterpart, addressing the same resource.
            var uriTemplate = new System.UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
            parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
            var args = new List<object>();

            args.Add(snapshotSetId);
            args.Add(volumeName);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.ITransferManagementDirectToTarget.GetShadowCopyFile()");

            // Conditional GET started asynchronously. Its result is CachedResponse of
            // ShadowCopyFilesCollection.
            var t = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);

            t.ContinueWith(
                (task) =>
                {
                    performanceLogger.EndMark(tag);
                }
            );

            // Returns the service task itself, so the caller sees the request's own result or
            // exception, while the discarded continuation only closes the timing mark.
            return t;
        }
    }
}
