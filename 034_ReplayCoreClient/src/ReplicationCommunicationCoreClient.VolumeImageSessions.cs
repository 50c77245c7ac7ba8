/*
 * Issues the replication-side calls against a slave endpoint: listing an agent's replicated and
 * orphaned volume images, reporting job status, starting a transfer job, and opening, feeding and
 * closing a volume image replication session. Each method binds an encoded route against the
 * client's Uri and sends an HTTP request through the base class's execute helpers. Methods that
 * have a DoInMemoryCalls branch can instead dispatch by contract interface and method name with a
 * list of the raw arguments. Most calls are bracketed by a WebPerformanceLogger mark. The
 * Start-prefixed variants return the helper's task and close the mark in a continuation, and the
 * cached variants forward a known ETag and always go over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

using HttpContent = Microsoft.Http.HttpContent;

using Contracts = Replay.Core.Contracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication;

using Replay.Profiling;
using Replay.Core.Contracts.Replication.VolumeImage;

namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient : WCFClientBase.ClientBase, IReplicationCommunicationCoreClient
    {
        /// <summary>
        /// Asynchronous, ETag-aware read of an agent's replicated volume images from the
        /// replicatedVolumeImagesNew route. It has no in-memory branch, so it goes over HTTP even
        /// when DoInMemoryCalls is set. Its profiling mark is labelled
        /// GetBasicReplicatedVolumeImagesInfo54X, not after the route.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>> StartCachedGetBasicReplicatedVolumeImagesInfo54X(string agentId, string knownETag)
        {
            // The brace names in the template must match the keys added to uriArgs below, because
            // BindByName fills each placeholder by looking its name up in that collection.
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/replicatedVolumeImagesNew");

            NameValueCollection uriArgs = new NameValueCollection();
            // Only the route copy passes through ParameterEncoder. The parameters list keeps the
            // raw agentId.
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);

            var performanceLogger = WebPerformanceLogger.Current;
            // Only when the current logger is the WebPerformanceLoggerImplementation type does the
            // mark get a fresh GUID as its id; any other logger receives string.Empty. The same id
            // is captured for the matching EndMark.
            string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                ? System.Guid.NewGuid().ToString()
                : string.Empty;
            // The mark is started before the helper is called, so the measured span runs from here
            // until the continuation below fires.
            performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetBasicReplicatedVolumeImagesInfo54X()");

            // Passing knownETag selects the base overload whose task yields a CachedResponse
            // wrapper rather than the bare collection.
            var task = StartExecuteServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(template.BindByName(Uri, uriArgs), "GET", knownETag);

            // The continuation has no options, so it runs whether the task succeeds, faults or is
            // cancelled, and the mark is closed in every case. The lambda captures this logger
            // instance, so the mark is ended on the same logger that started it even if Current
            // changes later. The original task is returned, not the continuation, so callers see
            // the call's own result and exceptions.
            task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

            return task;
        }

        /// <summary>
        /// Synchronous read of orphaned volume images for one agent. When DoInMemoryCalls is set,
        /// it skips HTTP and dispatches to GetOrphanedReplicatedVolumeImagesInfo54X on
        /// IReplicationCommunication by name. Otherwise it issues a GET on the
        /// orphanedReplicatedVolumeImages route.
        /// </summary>
        public Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection GetOrphanedReplicatedVolumeImagesInfo54X(string agentId)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/orphanedReplicatedVolumeImages");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            // parameters holds the un-encoded arguments in signature order and is consumed only by
            // the in-memory dispatch below.
            List<object> parameters = new List<object>();
            parameters.Add(agentId);

            // The in-memory branch returns early, so the HTTP code after it runs only when
            // DoInMemoryCalls is false.
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

                // The interface and method names are plain strings resolved at run time. Renaming
                // the contract method without updating these literals leaves the compiler silent.
                Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection result = ExecuteInMemoryServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(
                            "Replay.Core.Contracts.Replication.IReplicationCommunication",
                            "GetOrphanedReplicatedVolumeImagesInfo54X",
                            parameters);

                performanceLogger.EndMark(profilingMarkId);
                return result;
            }

            // The names carry a 2 suffix because the if block above declares performanceLogger in
            // a nested scope, and C# rejects a local in the enclosing scope with the same name.
            var performanceLogger2 = WebPerformanceLogger.Current;
            string profilingMarkId2 = performanceLogger2 is WebPerformanceLoggerImplementation
                ? System.Guid.NewGuid().ToString()
                : string.Empty;
            performanceLogger2.StartMark(profilingMarkId2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

            // A plain GET with no ETag, so the collection comes back unwrapped and the mark is
            // closed right after the call returns.
            Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection result2 = ExecuteServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(template.BindByName(Uri, uriArgs), "GET");
            
            performanceLogger2.EndMark(profilingMarkId2);
            return result2;
        }

        /// <summary>
        /// Task form of GetOrphanedReplicatedVolumeImagesInfo54X with the same in-memory and HTTP
        /// split. Each branch returns its helper's task directly.
        /// </summary>
        public System.Threading.Tasks.Task<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> StartGetOrphanedReplicatedVolumeImagesInfo54X(string agentId)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/orphanedReplicatedVolumeImages");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

                // In memory, the dispatch itself is asynchronous; the same interface and method
                // strings as the synchronous form are used.
                var task = StartExecuteInMemoryServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(
                    "Replay.Core.Contracts.Replication.IReplicationCommunication",
                    "GetOrphanedReplicatedVolumeImagesInfo54X",
                    parameters);

                // EndMark is deferred until completion, so the return on the next line usually
                // happens before the mark is closed.
                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }

            {
                // This bare block gives the HTTP path its own scope, so it can reuse the names
                // performanceLogger, profilingMarkId and task already declared in the sibling if
                // block. Without the braces, these declarations would clash with the nested ones.
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

                var task = StartExecuteServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(template.BindByName(Uri, uriArgs), "GET");

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }
        }

        /// <summary>
        /// Synchronous ETag-aware read of orphaned images. Unlike
        /// GetOrphanedReplicatedVolumeImagesInfo54X, it has no in-memory branch and always goes
        /// over HTTP.
        /// </summary>
        public WCFClientBase.CachedResponse<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection> CachedGetOrphanedReplicatedVolumeImagesInfo54X(string agentId, string knownETag)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/orphanedReplicatedVolumeImages");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);

            var performanceLogger = WebPerformanceLogger.Current;
            string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                ? System.Guid.NewGuid().ToString()
                : string.Empty;
            performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

            // The synchronous cached overload returns the CachedResponse directly, so the mark
            // closes as soon as the call returns.
            var result = ExecuteServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(template.BindByName(Uri, uriArgs), "GET", knownETag);

            performanceLogger.EndMark(profilingMarkId);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetOrphanedReplicatedVolumeImagesInfo54X. Like the other cached
        /// calls, it ignores DoInMemoryCalls.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>> StartCachedGetOrphanedReplicatedVolumeImagesInfo54X(string agentId, string knownETag)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/orphanedReplicatedVolumeImages");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);

            var performanceLogger = WebPerformanceLogger.Current;
            string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                ? System.Guid.NewGuid().ToString()
                : string.Empty;
            performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetOrphanedReplicatedVolumeImagesInfo54X()");

            var task = StartExecuteServiceCall<Contracts.Replication.SummaryReplicatedVolumeImageInfoCollection>(template.BindByName(Uri, uriArgs), "GET", knownETag);

            // Same completion-time EndMark pattern as the other task-returning calls; the caller
            // gets the helper's task, not the continuation.
            task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

            return task;
        }

        /// <summary>
        /// Reports a background job's status for an agent. Over HTTP, only agentId goes into the
        /// route and jobInfo is sent with the PUT. In memory, agentId and then jobInfo are handed
        /// to UpdateReplicationStatus by name.
        /// </summary>
        public void UpdateReplicationStatus(string agentId, BackgroundJobInfo jobInfo)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/status");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobInfo);

            // Uses if/else instead of an early return because there is no result to return. The
            // two branches are sibling scopes, so each may declare its own performanceLogger.
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateReplicationStatus()");

                ExecuteInMemoryServiceCall(
                            "Replay.Core.Contracts.Replication.IReplicationCommunication",
                            "UpdateReplicationStatus",
                            parameters);

                performanceLogger.EndMark(profilingMarkId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateReplicationStatus()");

                // jobInfo travels with the request instead of in the route, and whatever the
                // helper returns is not used.
                ExecuteServiceCall<BackgroundJobInfo>(template.BindByName(Uri, uriArgs), jobInfo, "PUT");

                performanceLogger.EndMark(profilingMarkId);
            }
        }

        /// <summary>
        /// Task form of UpdateReplicationStatus. Both branches return a non-generic Task taken
        /// straight from the helper, with the profiling mark closed by a continuation.
        /// </summary>
        public System.Threading.Tasks.Task StartUpdateReplicationStatus(string agentId, BackgroundJobInfo jobInfo)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/status");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobInfo);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateReplicationStatus()");

                // The non-generic in-memory helper is used because the contract operation yields
                // no value.
                var task = StartExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.Replication.IReplicationCommunication",
                    "UpdateReplicationStatus",
                    parameters);

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateReplicationStatus()");

                // Same PUT as the synchronous form. The helper's task is returned and the mark
                // closes when it completes.
                var task = StartExecuteServiceCall<BackgroundJobInfo>(template.BindByName(Uri, uriArgs), jobInfo, "PUT");

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }
        }

        /// <summary>
        /// Asks the slave to start a transfer job. Both ids are encoded into the route and the POST
        /// carries no body. In memory, agentId and jobId are passed to StartTransferJob in that
        /// order.
        /// </summary>
        public void StartTransferJob(string agentId, string jobId)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/transferJob/{jobId}");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            // jobId fills its own path segment, so it is encoded the same way as agentId.
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartTransferJob()");

                ExecuteInMemoryServiceCall(
                            "Replay.Core.Contracts.Replication.IReplicationCommunication",
                            "StartTransferJob",
                            parameters);

                performanceLogger.EndMark(profilingMarkId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartTransferJob()");

                // POST with no content: the agent and job are identified entirely by the bound
                // URI. For encoded values A and J, the route is slave/agents/A/transferJob/J under
                // Uri.
                ExecuteServiceCall(template.BindByName(Uri, uriArgs), "POST");

                performanceLogger.EndMark(profilingMarkId);
            }
        }

        /// <summary>
        /// The name is the contract name StartTransferJob with the Start prefix that each
        /// task-returning method in this class carries.
        /// </summary>
        public System.Threading.Tasks.Task StartStartTransferJob(string agentId, string jobId)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/transferJob/{jobId}");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartTransferJob()");

                var task = StartExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.Replication.IReplicationCommunication",
                    "StartTransferJob",
                    parameters);

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartTransferJob()");

                // Non-generic task helper, matching the synchronous call that reads no response
                // value.
                var task = StartExecuteServiceCall(template.BindByName(Uri, uriArgs), "POST");

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }
        }

        /// <summary>
        /// Opens a volume image replication session and returns its Guid. The request object is the
        /// only argument: it goes with the POST over HTTP and is the sole in-memory parameter, and
        /// the route has no variables.
        /// </summary>
        public System.Guid StartNewVolumeImageReplicationSession(StartVolumeImageReplicationSessionRequest request)
        {
            UriTemplate template = new UriTemplate("slave/sessions/new");

            // uriArgs stays empty because slave/sessions/new has no placeholders. It is still
            // passed to BindByName, which then only joins the template to Uri.
            NameValueCollection uriArgs = new NameValueCollection();

            List<object> parameters = new List<object>();
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewVolumeImageReplicationSession()");

                System.Guid result = ExecuteInMemoryServiceCall<System.Guid>(
                            "Replay.Core.Contracts.Replication.IReplicationCommunication",
                            "StartNewVolumeImageReplicationSession",
                            parameters);

                performanceLogger.EndMark(profilingMarkId);
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string profilingMarkId2 = performanceLogger2 is WebPerformanceLoggerImplementation
                ? System.Guid.NewGuid().ToString()
                : string.Empty;
            performanceLogger2.StartMark(profilingMarkId2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewVolumeImageReplicationSession()");

            // The two type arguments are the Guid read back from the response and the request type
            // sent with the POST.
            System.Guid result2 = ExecuteServiceCall<System.Guid, StartVolumeImageReplicationSessionRequest>(template.BindByName(Uri, uriArgs), request, "POST");
            
            performanceLogger2.EndMark(profilingMarkId2);
            return result2;
        }

        /// <summary>
        /// Task form of StartNewVolumeImageReplicationSession. The session Guid is available from
        /// the returned task once it completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartStartNewVolumeImageReplicationSession(StartVolumeImageReplicationSessionRequest request)
        {
            UriTemplate template = new UriTemplate("slave/sessions/new");

            NameValueCollection uriArgs = new NameValueCollection();

            List<object> parameters = new List<object>();
            parameters.Add(request);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewVolumeImageReplicationSession()");

                var task = StartExecuteInMemoryServiceCall<System.Guid>(
                    "Replay.Core.Contracts.Replication.IReplicationCommunication",
                    "StartNewVolumeImageReplicationSession",
                    parameters);

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewVolumeImageReplicationSession()");

                // Same two-type-argument POST as the synchronous form, wrapped in the task helper.
                var task = StartExecuteServiceCall<System.Guid, StartVolumeImageReplicationSessionRequest>(template.BindByName(Uri, uriArgs), request, "POST");

                task.ContinueWith(t => performanceLogger.EndMark(profilingMarkId));

                return task;
            }
        }

        /// <summary>
        /// Posts content to the session's records/keys route and returns the response as a Stream.
        /// Unlike the calls above, it takes no profiling mark and has no DoInMemoryCalls branch, so
        /// it always goes over HTTP.
        /// </summary>
        public System.IO.Stream NegotiateMissingRecords(string agentId, string jobId, string sessionId, Microsoft.Http.HttpContent content)
        {
            // agentId, jobId and sessionId form the prefix that the records/keys, records/rawdata
            // and session-end routes share. For encoded values A, J and S, this binds to
            // slave/A/J/S/records/keys under Uri. sessionId is a string here, although the session
            // start returns a Guid.
            UriTemplate template = new UriTemplate("slave/{agentId}/{jobId}/{sessionId}/records/keys");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));
            uriArgs.Add("sessionId", WCFClientBase.ParameterEncoder.Encode(sessionId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);
            parameters.Add(sessionId);

            // The WithContent helper both sends content and hands back a Stream.
            // TransferMissingRecords uses StreamExecuteServiceCall, whose result is not kept.
            return StreamExecuteServiceCallWithContent(template.BindByName(Uri, uriArgs), "POST", content);
        }

        public System.Threading.Tasks.Task<System.IO.Stream> StartNegotiateMissingRecords(string agentId, string jobId, string sessionId, Microsoft.Http.HttpContent content)
        {
            UriTemplate template = new UriTemplate("slave/{agentId}/{jobId}/{sessionId}/records/keys");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));
            uriArgs.Add("sessionId", WCFClientBase.ParameterEncoder.Encode(sessionId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);
            parameters.Add(sessionId);

            // The asynchronous form returns the helper's task unchanged; the stream comes from
            // that task once it completes.
            return StartStreamExecuteServiceCallWithContent(template.BindByName(Uri, uriArgs), "POST", content);
        }

        /// <summary>
        /// Posts content to the session's records/rawdata route and keeps no result. No profiling
        /// mark is taken and DoInMemoryCalls is not consulted.
        /// </summary>
        public void TransferMissingRecords(string agentId, string jobId, string sessionId, Microsoft.Http.HttpContent content)
        {
            UriTemplate template = new UriTemplate("slave/{agentId}/{jobId}/{sessionId}/records/rawdata");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));
            uriArgs.Add("sessionId", WCFClientBase.ParameterEncoder.Encode(sessionId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);
            parameters.Add(sessionId);

            // Any value the helper returns is dropped, which matches this method's void signature.
            StreamExecuteServiceCall(template.BindByName(Uri, uriArgs), "POST", content);
        }

        public System.Threading.Tasks.Task StartTransferMissingRecords(string agentId, string jobId, string sessionId, Microsoft.Http.HttpContent content)
        {
            UriTemplate template = new UriTemplate("slave/{agentId}/{jobId}/{sessionId}/records/rawdata");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));
            uriArgs.Add("sessionId", WCFClientBase.ParameterEncoder.Encode(sessionId));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);
            parameters.Add(sessionId);

            // Task form of TransferMissingRecords, returning the helper's task unchanged with no
            // mark or continuation.
            return StartStreamExecuteServiceCall(template.BindByName(Uri, uriArgs), "POST", content);
        }

        /// <summary>
        /// Closes a replication session with a DELETE on the session route. In memory, agentId,
        /// jobId, sessionId and commit are passed to EndVolumeImageReplicationSession in signature
        /// order.
        /// </summary>
        public void EndVolumeImageReplicationSession(string agentId, string jobId, string sessionId, string commit)
        {
            // commit is a query variable rather than a path segment. For encoded values A, J, S
            // and C, this binds to slave/A/J/S?commit=C under Uri.
            UriTemplate template = new UriTemplate("slave/{agentId}/{jobId}/{sessionId}?commit={commit}");

            NameValueCollection uriArgs = new NameValueCollection();
            uriArgs.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            uriArgs.Add("jobId", WCFClientBase.ParameterEncoder.Encode(jobId));
            uriArgs.Add("sessionId", WCFClientBase.ParameterEncoder.Encode(sessionId));
            // commit is a string and is encoded like the path values. It is not parsed or checked
            // on this side, so its text is sent as given.
            uriArgs.Add("commit", WCFClientBase.ParameterEncoder.Encode(commit));

            List<object> parameters = new List<object>();
            parameters.Add(agentId);
            parameters.Add(jobId);
            parameters.Add(sessionId);
            parameters.Add(commit);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndVolumeImageReplicationSession()");

                ExecuteInMemoryServiceCall(
                            "Replay.Core.Contracts.Replication.IReplicationCommunication",
                            "EndVolumeImageReplicationSession",
                            parameters);

                performanceLogger.EndMark(profilingMarkId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string profilingMarkId = performanceLogger is WebPerformanceLoggerImplementation
                    ? System.Guid.NewGuid().ToString()
                    : string.Empty;
                performanceLogger.StartMark(profilingMarkId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndVolumeImageReplicationSession()");

                // DELETE with no body: the session and the commit value are identified entirely by
                // the bound URI.
                ExecuteServiceCall(template.BindByName(Uri, uriArgs), "DELETE");

                performanceLogger.EndMark(profilingMarkId);
            }
        }
    }
}
