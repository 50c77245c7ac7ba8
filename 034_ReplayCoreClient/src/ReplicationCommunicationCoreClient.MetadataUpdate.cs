/*
 * Client-side wrappers for the replication operations on a remote core. They start, poll and
 * cancel a per-agent metadata update job, list the seed drives consumed for an agent, and read
 * Exchange server versions. Each operation has a blocking method and a Task-returning Start
 * method, and each read also has a Cached form that sends a known ETag. Every method first builds
 * the same inputs: a URI template bound by name against base.Uri, and a positional parameter list.
 * DoInMemoryCalls then chooses between an in-process call, made by interface and method name, and
 * an HTTP request. Each call is wrapped in a StartMark/EndMark pair on the current web performance
 * logger, and a shared tag joins the two marks.
 */
using System;
using System.Collections.Generic;
using Replay.Core.Contracts.Replication;
using WCFClientBase;
using System.Collections.Specialized;
using Replay.Core.Contracts.BackgroundJobs;
using System.Threading.Tasks;
using Replay.Core.Contracts.Replication.SeedDrive;
using Replay.Core.Contracts.Exchange;

namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient
    {
        /// <summary>
        /// Starts a metadata update for one agent. Over HTTP it POSTs metadataUpdateRequest to
        /// slave/agents/{agentId}/metadataUpdateJob; when DoInMemoryCalls is set, it calls
        /// StartMetadataUpdateJob in-process instead. Nothing is returned, so the caller learns
        /// only that the helper call came back.
        /// </summary>
        public void StartMetadataUpdateJob(string agentId, StartMetadataUpdateRequest metadataUpdateRequest)
        {
            // The placeholder name must match the key added to values below, because BindByName
            // fills the placeholders by name.
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdateJob");
            NameValueCollection values = new NameValueCollection();
            // Only the URL path gets the encoded id. The in-process parameter list below receives
            // agentId exactly as the caller passed it.
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            // Arguments for the in-process call, in the order agentId, then request. The HTTP
            // branch does not read this list; it sends the request as the body instead.
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
            serviceParameters.Add(metadataUpdateRequest);
           
            // When set, the call is made in-process using the contract interface name and the
            // method name, and the URI built above plays no part.
            if (DoInMemoryCalls)
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                // Only a logger of the WebPerformanceLoggerImplementation type gets a fresh GUID
                // tag, which pairs this StartMark with its EndMark. Any other logger is given an
                // empty string as the tag.
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdateJob()");

                // No finally block surrounds this call, so the EndMark below is reached only if
                // the call returns normally.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartMetadataUpdateJob", serviceParameters);
                
                pl.EndMark(pmTag);
                return;
            }
            
            {
                // The HTTP path sets up the same mark in its own block, so the names pl and pmTag
                // can be declared again here.
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdateJob()");
                
                // Binds the encoded id into the template relative to base.Uri and POSTs
                // metadataUpdateRequest as the body. The type argument names the body type, not a
                // result, since nothing is read back.
                ExecuteServiceCall<StartMetadataUpdateRequest>(urlTemplate.BindByName(base.Uri, values), metadataUpdateRequest, "POST");
                
                pl.EndMark(pmTag);
            }
        }

        /// <summary>
        /// Non-blocking form of StartMetadataUpdateJob. It builds the same template, values and
        /// parameter list, then returns the task from the in-process or HTTP start helper without
        /// waiting for it.
        /// </summary>
        public Task StartStartMetadataUpdateJob(string agentId, StartMetadataUpdateRequest metadataUpdateRequest)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdateJob");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
            serviceParameters.Add(metadataUpdateRequest);
           
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdateJob()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "StartMetadataUpdateJob", serviceParameters);
                // The EndMark continuation is attached but not returned. The caller gets the
                // original task, which can complete before EndMark has run. ContinueWith is called
                // without options, so the continuation runs whether the task succeeds, faults or
                // is cancelled.
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            // These locals need the suffix because they live in the method's outer scope, and C#
            // forbids reusing names already declared in the nested if block.
            var performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartMetadataUpdateJob()");
            // Same URL and POST body as the blocking version; only the start helper differs.
            var task2 = StartExecuteServiceCall<StartMetadataUpdateRequest>(urlTemplate.BindByName(base.Uri, values), metadataUpdateRequest, "POST");
            task2.ContinueWith((t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Reads the progress of the agent's metadata update job with a GET on
        /// slave/agents/{agentId}/metadataUpdate/status. The status path uses the segment
        /// metadataUpdate, not the metadataUpdateJob segment used for starting.
        /// </summary>
        public BackgroundJobInfo GetMetadataUpdateProgress(string agentId)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate/status");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");

                // The generic helper returns the typed result, which is held in r so that EndMark
                // can run before the value is returned.
                var r = ExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetMetadataUpdateProgress", serviceParameters);
                
                pl.EndMark(pmTag);
                return r;
            }
            
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");
                
                // A GET with no body, so this overload takes only the bound URI and the verb.
                var r = ExecuteServiceCall<BackgroundJobInfo>(urlTemplate.BindByName(base.Uri, values), "GET");
                
                pl.EndMark(pmTag);
                return r;
            }
        }

        /// <summary>
        /// Task-returning form of GetMetadataUpdateProgress. The task's result is the
        /// BackgroundJobInfo, and the logger mark is closed by a continuation instead of inline.
        /// </summary>
        public Task<BackgroundJobInfo> StartGetMetadataUpdateProgress(string agentId)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate/status");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");
                // The in-process branch passes the same single-element parameter list as the
                // blocking getter, holding the raw agentId.
                var task = StartExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetMetadataUpdateProgress", serviceParameters);
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            var performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");
            // Same bound URI and GET verb as the blocking getter; the task completes with the
            // deserialised BackgroundJobInfo.
            var task2 = StartExecuteServiceCall<BackgroundJobInfo>(urlTemplate.BindByName(base.Uri, values), "GET");
            task2.ContinueWith((t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Conditional read of the job status. knownETag is passed to the execute helper along with
        /// the GET, and the result comes back wrapped in CachedResponse. This method has no
        /// DoInMemoryCalls branch, so it goes over HTTP even when in-process calls are enabled.
        /// </summary>
        public CachedResponse<BackgroundJobInfo> CachedGetMetadataUpdateProgress(string agentId, string knownETag)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate/status");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");

                // The extra knownETag argument selects the overload that returns
                // CachedResponse<BackgroundJobInfo> instead of a bare BackgroundJobInfo.
                var r = ExecuteServiceCall<BackgroundJobInfo>(urlTemplate.BindByName(base.Uri, values), "GET", knownETag);
                
                pl.EndMark(pmTag);
                return r;
            }
        }

        /// <summary>
        /// Async form of the cached status read. Like the blocking cached method, it has no
        /// in-process branch.
        /// </summary>
        public Task<CachedResponse<BackgroundJobInfo>> StartCachedGetMetadataUpdateProgress(string agentId, string knownETag)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate/status");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetMetadataUpdateProgress()");
            // The returned task is the helper's own, not the EndMark continuation, so the mark may
            // close after the caller resumes.
            var task = StartExecuteServiceCall<BackgroundJobInfo>(urlTemplate.BindByName(base.Uri, values), "GET", knownETag);
            task.ContinueWith((t) => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Cancels the agent's metadata update. Over HTTP it sends DELETE to
        /// slave/agents/{agentId}/metadataUpdate, the parent of the status path the progress
        /// getters read; with DoInMemoryCalls set, it calls CancelRemoteMetadataUpdate in-process.
        /// </summary>
        public void CancelRemoteMetadataUpdate(string agentId)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelRemoteMetadataUpdate()");

                // The non-generic in-process helper is used because cancelling yields no value.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "CancelRemoteMetadataUpdate", serviceParameters);
                
                pl.EndMark(pmTag);
                return;
            }
            
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelRemoteMetadataUpdate()");
                
                // The non-generic helper is used because this DELETE sends no body and reads no
                // result.
                ExecuteServiceCall(urlTemplate.BindByName(base.Uri, values), "DELETE");
                
                pl.EndMark(pmTag);
            }
        }

        /// <summary>
        /// Async cancel. Both branches return the helper's task unchanged, and a continuation
        /// closes the mark.
        /// </summary>
        public Task StartCancelRemoteMetadataUpdate(string agentId)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/agents/{agentId}/metadataUpdate");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelRemoteMetadataUpdate()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "CancelRemoteMetadataUpdate", serviceParameters);
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            var performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelRemoteMetadataUpdate()");
            // Same bound URI and DELETE verb as the blocking cancel, started without waiting.
            var task2 = StartExecuteServiceCall(urlTemplate.BindByName(base.Uri, values), "DELETE");
            task2.ContinueWith((t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Lists the seed drives consumed for an agent. This template sits at the root as
        /// consumedSeedDrives/{agentId}, without the slave/agents prefix that the metadata update
        /// routes use.
        /// </summary>
        public ConsumedSeedDrivesCollection GetConsumedSeedDrives(string agentId)
        {
            // The agentId placeholder is the last path segment here; the same name-based binding
            // applies as in the other routes.
            UriTemplate urlTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");

                // Called in-process by the method name GetConsumedSeedDrives with the raw agentId;
                // the typed result is held so EndMark runs first.
                var r = ExecuteInMemoryServiceCall<ConsumedSeedDrivesCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetConsumedSeedDrives", serviceParameters);
                
                pl.EndMark(pmTag);
                return r;
            }
            
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");
                
                // A GET on the bound URI; the response is read as a ConsumedSeedDrivesCollection.
                var r = ExecuteServiceCall<ConsumedSeedDrivesCollection>(urlTemplate.BindByName(base.Uri, values), "GET");
                
                pl.EndMark(pmTag);
                return r;
            }
        }

        /// <summary>
        /// Task-returning form of GetConsumedSeedDrives, using the same two branches and the same
        /// route.
        /// </summary>
        public Task<ConsumedSeedDrivesCollection> StartGetConsumedSeedDrives(string agentId)
        {
            UriTemplate urlTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");
                // The in-process task is returned as is; the continuation only closes the
                // performance mark.
                var task = StartExecuteInMemoryServiceCall<ConsumedSeedDrivesCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetConsumedSeedDrives", serviceParameters);
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            var performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");
            var task2 = StartExecuteServiceCall<ConsumedSeedDrivesCollection>(urlTemplate.BindByName(base.Uri, values), "GET");
            task2.ContinueWith((t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Conditional read of the consumed seed drives that carries knownETag. Like the other
        /// Cached methods, it has no in-process branch.
        /// </summary>
        public CachedResponse<ConsumedSeedDrivesCollection> CachedGetConsumedSeedDrives(string agentId, string knownETag)
        {
            UriTemplate urlTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");

                // Same route as GetConsumedSeedDrives; the ETag overload wraps the collection in
                // CachedResponse.
                var r = ExecuteServiceCall<ConsumedSeedDrivesCollection>(urlTemplate.BindByName(base.Uri, values), "GET", knownETag);
                
                pl.EndMark(pmTag);
                return r;
            }
        }

        /// <summary>
        /// Async form of the cached seed drive read. It goes over HTTP regardless of
        /// DoInMemoryCalls.
        /// </summary>
        public Task<CachedResponse<ConsumedSeedDrivesCollection>> StartCachedGetConsumedSeedDrives(string agentId, string knownETag)
        {
            UriTemplate urlTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
            NameValueCollection values = new NameValueCollection();
            values.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> serviceParameters = new List<object>();
            serviceParameters.Add(agentId);
           
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetConsumedSeedDrives()");
            var task = StartExecuteServiceCall<ConsumedSeedDrivesCollection>(urlTemplate.BindByName(base.Uri, values), "GET", knownETag);
            task.ContinueWith((t) => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Returns ExchangeServerVersions from a GET on slave/exchange. It takes no arguments, so
        /// values stays empty and BindByName only resolves the fixed path against base.Uri.
        /// </summary>
        public ExchangeServerVersions GetExchangeVersions()
        {
            UriTemplate urlTemplate = new UriTemplate("slave/exchange");
            NameValueCollection values = new NameValueCollection();
            // The list is empty, so the in-process GetExchangeVersions call receives zero
            // arguments.
            List<object> serviceParameters = new List<object>();
           
            if (DoInMemoryCalls)
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");

                // The in-process result is held in r so that EndMark runs before it is returned.
                var r = ExecuteInMemoryServiceCall<ExchangeServerVersions>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetExchangeVersions", serviceParameters);
                
                pl.EndMark(pmTag);
                return r;
            }
            
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");
                
                // A plain GET on the fixed path; the response is read as ExchangeServerVersions.
                var r = ExecuteServiceCall<ExchangeServerVersions>(urlTemplate.BindByName(base.Uri, values), "GET");
                
                pl.EndMark(pmTag);
                return r;
            }
        }

        /// <summary>
        /// Task-returning form of GetExchangeVersions. Its two branches mirror the blocking method
        /// and return the helper tasks directly.
        /// </summary>
        public Task<ExchangeServerVersions> StartGetExchangeVersions()
        {
            UriTemplate urlTemplate = new UriTemplate("slave/exchange");
            NameValueCollection values = new NameValueCollection();
            List<object> serviceParameters = new List<object>();
           
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");
                // The in-process task is started with the empty parameter list and returned
                // without waiting.
                var task = StartExecuteInMemoryServiceCall<ExchangeServerVersions>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetExchangeVersions", serviceParameters);
                task.ContinueWith((t) => performanceLogger.EndMark(tag));
                return task;
            }
            var performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");
            // An HTTP GET on the same fixed path; a continuation closes the mark when the task
            // ends in any state.
            var task2 = StartExecuteServiceCall<ExchangeServerVersions>(urlTemplate.BindByName(base.Uri, values), "GET");
            task2.ContinueWith((t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Conditional read of the Exchange versions that takes only knownETag. It has no
        /// in-process branch, so DoInMemoryCalls has no effect here.
        /// </summary>
        public CachedResponse<ExchangeServerVersions> CachedGetExchangeVersions(string knownETag)
        {
            UriTemplate urlTemplate = new UriTemplate("slave/exchange");
            NameValueCollection values = new NameValueCollection();
            List<object> serviceParameters = new List<object>();
           
            {
                var pl = Replay.Profiling.WebPerformanceLogger.Current;
                string pmTag = pl is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                pl.StartMark(pmTag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");

                // The ETag overload returns CachedResponse<ExchangeServerVersions> for the same
                // slave/exchange route as the plain getter.
                var r = ExecuteServiceCall<ExchangeServerVersions>(urlTemplate.BindByName(base.Uri, values), "GET", knownETag);
                
                pl.EndMark(pmTag);
                return r;
            }
        }
    }
}
