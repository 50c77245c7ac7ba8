/*
 * Client proxy methods that reach the replication service's snapshot-file, core-summary and
 * recovery-point metadata session operations. Most operations come as a blocking call and a Start
 * variant that returns the Task. The fileinfo and core-summary reads also have Cached and
 * StartCached variants that take a known ETag. Each non-cached method checks DoInMemoryCalls. If
 * set, it calls the service in memory by interface name and operation name with a list of raw
 * arguments. If not, it binds an encoded URI template against base.Uri and issues an HTTP verb.
 * Every call is wrapped in a StartMark/EndMark pair on the current WebPerformanceLogger.
 */
using Replay.Core.Contracts.Replication.VolumeImage;
using Replay.Core.Contracts.Replication;
using WCFClientBase;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts;

namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient
    {
        /// <summary>
        /// Pushes a snapshot file's scid info for one agent, job and session, and returns nothing.
        /// It takes the in-memory path or the HTTP POST path depending on DoInMemoryCalls.
        /// </summary>
        public void SendSnapshotFileScid(string agentId, string jobId, string sessionId, global::Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo scid)
        {
            // The URI template and the encoded parameters are built before the DoInMemoryCalls
            // check, so both are made even when the in-memory branch ignores them.
            UriTemplate proxyUriTemplate = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}");
            // Keys must match the template's placeholder names exactly, because BindByName
            // substitutes by name.
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            // In-memory dispatch skips the URI and the encoding and hands the service the caller's
            // original, unencoded strings.
            if (this.DoInMemoryCalls)
            {
            // The arguments are added in the same order as this method's signature: agentId,
            // jobId, sessionId, then scid.
            List<object> param = new List<object>();
            param.Add(agentId);
            param.Add(jobId);
            param.Add(sessionId);
            param.Add(scid);
            var logger = WebPerformanceLogger.Current;
            // A fresh GUID is used as the mark id only when the current logger is
            // WebPerformanceLoggerImplementation. Any other logger gets an empty string, so it
            // never receives a unique id.
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The label is the fully qualified interface operation, not this method's name, so
            // in-memory and HTTP timings for the same operation share one label.
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SendSnapshotFileScid()");
            // The service is addressed by interface name plus operation name strings, so renaming
            // the contract operation without updating these literals breaks the in-memory path.
            base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "SendSnapshotFileScid", param);
            // EndMark runs only if the call returns normally. An exception leaves the method
            // before this line.
            logger.EndMark(id);
            }
            else
            {
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SendSnapshotFileScid()");
            // The encoded agentId, jobId and sessionId fill the three path segments, for example
            // directreplication/slave/{enc agentId}/{enc jobId}/{enc sessionId}. scid is sent as
            // the POST body.
            base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), scid, "POST");
            logger.EndMark(id);
            }
        }

        /// <summary>
        /// Task-returning form of SendSnapshotFileScid. It builds the same URI and argument list,
        /// then returns without waiting for the service.
        /// </summary>
        public Task StartSendSnapshotFileScid(string agentId, string jobId, string sessionId, global::Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo scid)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("directreplication/slave/{agentId}/{jobId}/{sessionId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                param.Add(agentId);
                param.Add(jobId);
                param.Add(sessionId);
                param.Add(scid);
                var performanceLogger = WebPerformanceLogger.Current;
                // The mark id is chosen the same way as in the blocking form, and the lambda below
                // captures it so EndMark closes the same mark later.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SendSnapshotFileScid()");
                var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "SendSnapshotFileScid", param);
                // ContinueWith without options runs once the task has finished in any way:
                // success, fault or cancellation. The mark is therefore closed however the call
                // ends.
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                // The original task is returned, not the continuation, so awaiting it does not
                // wait for EndMark and surfaces the call's own fault or result.
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SendSnapshotFileScid()");
                // The HTTP path posts scid to the same directreplication/slave route as the
                // blocking method.
                var task = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteSnapshotFileScidInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), scid, "POST");
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Reads the remote snapshot file info for one agent, job and session. The result comes
        /// back from whichever path DoInMemoryCalls selects.
        /// </summary>
        public global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId)
        {
            // This route lives under slave/agents and ends in /fileinfo. The Start, Cached and
            // StartCached variants below use the same template.
            UriTemplate proxyUriTemplate = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/fileinfo");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            // The in-memory call gets only the three identifiers, since a GET carries no body.
            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                param.Add(agentId);
                param.Add(jobId);
                param.Add(sessionId);
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
                // The generic argument fixes the result type that the in-memory call returns to
                // the caller.
                var result = base.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRemoteSnapshotFileInfo", param);
                logger.EndMark(id);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
                // This is a plain GET with no ETag, unlike CachedGetRemoteSnapshotFileInfo, which
                // adds one.
                var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET");
                logger.EndMark(id);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous GetRemoteSnapshotFileInfo. The returned task yields the
        /// O3ERemoteSnapshotFileInfo once either path completes.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo> StartGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/fileinfo");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                param.Add(agentId);
                param.Add(jobId);
                param.Add(sessionId);
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
                var task = base.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRemoteSnapshotFileInfo", param);
                // The continuation only ends the timing mark. It does not inspect or alter the
                // task's result.
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
                // The HTTP branch binds the same fileinfo route and starts a GET without blocking.
                var task = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET");
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Cached read of the snapshot file info. It does not check DoInMemoryCalls and always goes
        /// through the HTTP call, passing the caller's knownETag.
        /// </summary>
        public CachedResponse<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo> CachedGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId, string knownETag)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/fileinfo");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            List<object> param = new List<object>();
            param.Add(agentId);
            param.Add(jobId);
            param.Add(sessionId);
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The label matches the plain GetRemoteSnapshotFileInfo, so cached and uncached reads
            // are timed under one name.
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
            // knownETag is passed as the last argument to the base call, and its CachedResponse
            // wrapper is returned unchanged.
            var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetRemoteSnapshotFileInfo. Like the blocking form, it always uses
        /// HTTP regardless of DoInMemoryCalls.
        /// </summary>
        public Task<CachedResponse<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>> StartCachedGetRemoteSnapshotFileInfo(string agentId, string jobId, string sessionId, string knownETag)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/agents/{agentId}/{jobId}/{sessionId}/fileinfo");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));

            List<object> param = new List<object>();
            param.Add(agentId);
            param.Add(jobId);
            param.Add(sessionId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRemoteSnapshotFileInfo()");
            // The task yields a CachedResponse built by the base class from this GET and
            // knownETag.
            var task = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.O3ERemoteSnapshotFileInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            task.ContinueWith((t) =>
            {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Fetches the remote core's summary info. The route has no placeholders, so nothing
        /// identifies an agent, job or session.
        /// </summary>
        public global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo GetCoreSummaryInfo()
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/cores/noPairingSummaryInfo");
            // The collection stays empty because the template noPairingSummaryInfo has no
            // variables to bind.
            NameValueCollection parameters = new NameValueCollection();

            if (this.DoInMemoryCalls)
            {
                // The in-memory argument list is empty, matching an operation that takes no
                // parameters.
                List<object> param = new List<object>();
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
                var result = base.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetCoreSummaryInfo", param);
                logger.EndMark(id);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
                // Binding with empty parameters just appends slave/cores/noPairingSummaryInfo to
                // base.Uri before the GET.
                var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET");
                logger.EndMark(id);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous GetCoreSummaryInfo. It selects in-memory or HTTP the same way and ends the
        /// mark in a continuation.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> StartGetCoreSummaryInfo()
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/cores/noPairingSummaryInfo");
            NameValueCollection parameters = new NameValueCollection();

            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
                // The in-memory variant is started with the operation name string and an empty
                // parameter list.
                var task = base.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetCoreSummaryInfo", param);
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
                // The HTTP branch issues a GET on the summary route and returns the task directly.
                var task = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET");
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Cached summary read that always goes through HTTP. It passes knownETag to the base call,
        /// which returns the CachedResponse.
        /// </summary>
        public CachedResponse<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo> CachedGetCoreSummaryInfo(string knownETag)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/cores/noPairingSummaryInfo");
            NameValueCollection parameters = new NameValueCollection();

            List<object> param = new List<object>();
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
            // The label is shared with GetCoreSummaryInfo, so both forms are timed under one name.
            var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetCoreSummaryInfo. It uses the same fixed route and HTTP-only path.
        /// </summary>
        public Task<CachedResponse<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>> StartCachedGetCoreSummaryInfo(string knownETag)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/cores/noPairingSummaryInfo");
            NameValueCollection parameters = new NameValueCollection();

            List<object> param = new List<object>();
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetCoreSummaryInfo()");
            // The returned task yields the CachedResponse built by the base class for this
            // ETag-bearing GET.
            var task = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(proxyUriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            task.ContinueWith((t) =>
            {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Opens a recovery point metadata replication session from the request and returns the
        /// Guid that the service produces for it.
        /// </summary>
        public Guid StartNewRecoveryPointMetadataReplicationSession(global::Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest request)
        {
            // The route has no placeholders, so all session details travel in the request object
            // rather than the URI.
            UriTemplate proxyUriTemplate = new UriTemplate("slave/sessions/metadata/new");
            NameValueCollection parameters = new NameValueCollection();

            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                // The request is the only argument handed to the in-memory call.
                param.Add(request);
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewRecoveryPointMetadataReplicationSession()");
                // The generic argument Guid is the in-memory call's result type and is returned as
                // this method's value.
                var result = base.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartNewRecoveryPointMetadataReplicationSession", param);
                logger.EndMark(id);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewRecoveryPointMetadataReplicationSession()");
                // The first type argument is the Guid result and the second is the request type
                // posted as the body.
                var result = base.ExecuteServiceCall<Guid, global::Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest>(proxyUriTemplate.BindByName(base.Uri, parameters), request, "POST");
                logger.EndMark(id);
                return result;
            }
        }

        /// <summary>
        /// Task form of StartNewRecoveryPointMetadataReplicationSession. The doubled Start comes
        /// from prefixing Start to a name that already begins with it.
        /// </summary>
        public Task<Guid> StartStartNewRecoveryPointMetadataReplicationSession(global::Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest request)
        {
            UriTemplate proxyUriTemplate = new UriTemplate("slave/sessions/metadata/new");
            NameValueCollection parameters = new NameValueCollection();

            if (this.DoInMemoryCalls)
            {
                List<object> param = new List<object>();
                param.Add(request);
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewRecoveryPointMetadataReplicationSession()");
                // The in-memory task yields the session Guid, and the continuation only ends the
                // timing mark.
                var task = base.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartNewRecoveryPointMetadataReplicationSession", param);
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewRecoveryPointMetadataReplicationSession()");
                // The HTTP branch starts a POST with request as the body and returns a task of the
                // new session Guid.
                var task = base.StartExecuteServiceCall<Guid, global::Replay.Core.Contracts.Replication.VolumeImage.StartRecoveryPointMetadataReplicationSessionRequest>(proxyUriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith((t) =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Closes a recovery point metadata session for one agent, job, session and parent session.
        /// commit is passed as a string and forwarded as given.
        /// </summary>
        public void EndRecoveryPointMetadataReplicationSession(string agentId, string jobId, string sessionId, string parentSessionId, string commit)
        {
            // Four values go into path segments and commit goes into the query string. All five
            // are encoded before binding.
            UriTemplate proxyUriTemplate = new UriTemplate("slave/metadata/{agentId}/{jobId}/{sessionId}/{parentSessionId}?commit={commit}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));
            parameters.Add("sessionId", ParameterEncoder.Encode(sessionId));
            parameters.Add("parentSessionId", ParameterEncoder.Encode(parentSessionId));
            // commit is encoded like the path values, so its text reaches the query string only in
            // its encoded form.
            parameters.Add("commit", ParameterEncoder.Encode(commit));

            if (this.DoInMemoryCalls)
            {
            // The in-memory call receives all five raw strings in signature order, including
            // commit.
            List<object> param = new List<object>();
            param.Add(agentId);
            param.Add(jobId);
            param.Add(sessionId);
            param.Add(parentSessionId);
            param.Add(commit);
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndRecoveryPointMetadataReplicationSession()");
            // The in-memory call returns no value, matching this method's void signature.
            base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "EndRecoveryPointMetadataReplicationSession", param);
            logger.EndMark(id);
            }
            else
            {
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndRecoveryPointMetadataReplicationSession()");
            // The HTTP path sends DELETE to the bound route with no body. Any result from the base
            // call is discarded.
            base.ExecuteServiceCall(proxyUriTemplate.BindByName(base.Uri, parameters), "DELETE");
            logger.EndMark(id);
            }
        }
    }
}
