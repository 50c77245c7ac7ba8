/*
 * Exposes the background-job management operations as a client that reaches the service either
 * over HTTP beneath a jobmgr/ address or, when DoInMemoryCalls is set, through an in-process call
 * named by contract and operation strings. Each operation has a blocking form and a Start form
 * that returns a Task, and the non-cached operations check DoInMemoryCalls before choosing a path.
 * On the HTTP path a UriTemplate is bound against this.Uri with encoded path values and sent with
 * the verb that operation needs, with any request object as the body. On the in-process path the
 * raw arguments go into a positional object list. Every operation except ResetConnection is timed
 * by a StartMark/EndMark pair on WebPerformanceLogger.Current under the "WCF" category, and the
 * Start forms end the mark in a continuation once the task finishes.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Threading.Tasks;

    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Profiling;

    using WCFClientBase;

    /// <summary>
    /// Client for BackgroundJobProcessing service.
    /// </summary>
    public class BackgroundJobManagementCoreClient : ClientBase, IBackgroundJobManagementCoreClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundJobManagementCoreClient" /> class.
        /// </summary>
        /// <param name="clientProxy">The client proxy.</param>
        /// <param name="uri">The URI.</param>
        /// <param name="doInMemoryCalls">if set to <c>true</c> the client will make in memory WCF calls.</param>
        /// <param name="includeTimestampIntoRequest">if set to <c>true</c> the client will include timestamp into request.</param>
        internal BackgroundJobManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "jobmgr/"))
        {
            this.DoInMemoryCalls = doInMemoryCalls;
            // Only stored here; none of the operations in this class read
            // IncludeTimestampIntoRequest directly.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #region IBackgroundJobManagementCoreClient Members

        /// <summary>
        /// Resets the connection to reset (clear) server cache.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the inherited overload this client's own address, which already ends in
            // jobmgr/, rather than the address the constructor received. No performance mark is
            // recorded for this call.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Gets the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <returns>BackgroundJobInfo</returns>
        public BackgroundJobInfo GetJob(string jobId)
        {
            // The template is bound later against this.Uri, so a jobId of abc gives
            // .../jobmgr/jobs/abc. The collection holds the result of ParameterEncoder.Encode, not
            // the raw id.
            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            // The in-process path gets the raw, unencoded jobId. The list carries no names, so its
            // order is the only thing that maps entries to the operation's parameters.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobId);

            // Read on every call from the inherited flag. The template and both argument
            // containers above are built whichever branch runs, even though each branch uses only
            // one of them.
            if (DoInMemoryCalls)
            {
                // A new GUID is created for the mark only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets string.Empty.
                // StartMark and EndMark are paired by receiving the same id.
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                // The label gives the full contract operation name with parentheses, and it is the
                // same on both branches, so in-process and HTTP timings of GetJob share one label.
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

                // Dispatch uses the contract interface name and the operation name as string
                // literals. Renaming either the contract or the GetJob operation means changing
                // these strings as well, because the compiler does not check them.
                var result = ExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJob", inMemoryParameters);
                
                // This branch reads WebPerformanceLogger.Current again instead of keeping it in a
                // local. The HTTP branch below reads it once and uses that reference for both
                // calls.
                WebPerformanceLogger.Current.EndMark(markId);

                 return result;   
            }

            // Read once into a local so that StartMark and EndMark go to the same logger instance.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

            // BindByName joins this.Uri with the encoded jobId to form the request address. The
            // GET has no body, and the typed helper returns a BackgroundJobInfo.
            var response = ExecuteServiceCall<BackgroundJobInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");

            // Runs after ExecuteServiceCall returns, so the mark covers the whole blocking call.
            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetJob.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <returns>Task</returns>
        public Task<BackgroundJobInfo> StartGetJob(string jobId)
        {
            // Builds the same address and argument list as GetJob. Only the helpers differ: they
            // start the call and return a Task instead of blocking.
            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobId);

            // The branch is chosen synchronously when StartGetJob is called, not later when the
            // task runs.
            if (DoInMemoryCalls)
            {
                // Kept in a local because the continuation below may run later, possibly on
                // another thread. Using this reference ensures the mark ends on the same logger
                // that started it, whatever Current returns by then.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

                // The caller receives this task itself. The mark is ended by a separate
                // continuation, not by awaiting here.
                var result = StartExecuteInMemoryServiceCall<BackgroundJobInfo>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJob", inMemoryParameters);

                // ContinueWith with no options runs once the task finishes in any state, so the
                // mark ends on success, fault or cancellation. The continuation task is discarded,
                // and the caller gets the original task with its result and exceptions unchanged.
                // The caller may resume before EndMark has run.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            // Named performanceLogger2 because performanceLogger is declared inside the if block.
            // C# forbids declaring that same name again in the enclosing method scope.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

            // The same GET on jobs/{jobId} as GetJob, started without blocking.
            var response = StartExecuteServiceCall<BackgroundJobInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");

            // Ends the HTTP mark when the request task completes, whether it succeeds, faults or
            // is cancelled.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the job, checks whether the job has been modified.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="knownETag">The known entity tag.</param>
        /// <returns>BackgroundJobInfo</returns>
        public CachedResponse<BackgroundJobInfo> CachedGetJob(string jobId, string knownETag)
        {
            // There is no DoInMemoryCalls branch, so this always sends the HTTP request. The mark
            // starts before the template is built, which puts URI binding inside the timed span.
            // The label matches GetJob's, so the two methods cannot be told apart by label.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            // The three-argument overload takes knownETag together with the address and verb, and
            // it returns a CachedResponse<BackgroundJobInfo> rather than a bare BackgroundJobInfo.
            // The tag is passed on as given, with no null or empty check here.
            var response = ExecuteServiceCall<BackgroundJobInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
         
            performanceLogger.EndMark(markId);

            return response;
        }

        /// <summary>
        /// Starts the cached GetJob, checks whether the job has been modified.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="knownETag">The known entity tag.</param>
        /// <returns>Task</returns>
        public Task<CachedResponse<BackgroundJobInfo>> StartCachedGetJob(string jobId, string knownETag)
        {
            // Like CachedGetJob, this takes the HTTP path whatever DoInMemoryCalls is set to.
            // Unlike the blocking cached form, the mark starts only after the address has been
            // built.
            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobId);

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJob()");

            // knownETag travels with the GET. The helper's task already carries the CachedResponse
            // wrapper that the signature declares, so it is returned unchanged.
            var response = StartExecuteServiceCall<BackgroundJobInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            // Ends the mark when the request finishes, in any final state.
            response.ContinueWith(t =>
            {
                performanceLogger.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        public void CancelJob(string jobId)
        {
            // Uses the same jobs/{jobId} address as GetJob. The DELETE verb further down, not the
            // path, is what makes this a cancel.
            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobId);

            // Here both branches sit in an if/else and nothing is returned. Each branch declares
            // its own markId, which is allowed because the two blocks are sibling scopes.
            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJob()");

                // Uses the untyped in-process helper because CancelJob returns no value.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelJob", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJob()");
                
                // Sends a DELETE with no body to the bound jobs/{jobId} address.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "DELETE");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the cancel job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        public Task StartCancelJob(string jobId)
        {
            // Same address and argument list as CancelJob. The result is a non-generic Task that
            // completes when the cancel call finishes.
            UriTemplate uriTemplate = new UriTemplate("jobs/{jobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobId", ParameterEncoder.Encode(jobId));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobId);

            if (DoInMemoryCalls)
            {
                // Kept in a local so the continuation ends the mark on the logger that started it.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJob()");

                // A plain Task: callers see completion and any exception, but no value.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelJob", inMemoryParameters);

                // Ends the in-process mark when the cancel task finishes, whatever its outcome.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // Renamed because performanceLogger is declared in the nested if block, and reusing
            // the name in the enclosing scope would not compile.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJob()");
                
            // The same body-less DELETE as CancelJob, started without blocking.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "DELETE");

            // The caller gets response, not this continuation, so EndMark can run after the caller
            // has resumed.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Cancels the jobs.
        /// </summary>
        /// <param name="jobIds">The job ids.</param>
        public void CancelJobs(GuidCollection jobIds)
        {
            // The path has no variables, so the collection stays empty. The job ids travel in the
            // request body, not in the URI.
            UriTemplate uriTemplate = new UriTemplate("jobs/cancelJobs");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            // The whole GuidCollection is a single positional argument, not one entry per id.
            inMemoryParameters.Add(jobIds);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJobs()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelJobs", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJobs()");
                
                // POST with jobIds as the body; this overload takes the body object between the
                // address and the verb. An empty GuidCollection is still sent, because no count
                // check happens here.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), jobIds, "POST");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the CancelJobs.
        /// </summary>
        /// <param name="jobIds">The job ids.</param>
        public Task StartCancelJobs(GuidCollection jobIds)
        {
            // Same fixed cancelJobs address and single-entry argument list as CancelJobs.
            UriTemplate uriTemplate = new UriTemplate("jobs/cancelJobs");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobIds);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJobs()");

                // Returns a non-generic Task, because the batch cancel produces no value.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelJobs", inMemoryParameters);

                // The mark ends only after the whole batch call has finished, not after each id.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // A separate name is needed because performanceLogger is already declared in the
            // nested block above.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelJobs()");

            // The same POST with the GuidCollection body as CancelJobs, started asynchronously.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), jobIds, "POST");

            // Closes the HTTP mark once the POST task reaches any final state.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Cancels all jobs for agents.
        /// </summary>
        /// <param name="request">The cancel agent jobs request.</param>
        public void CancelAllJobsForAgents(CancelAgentJobsRequest request)
        {
            // Fixed path; the CancelAgentJobsRequest carries the selection in the body, so no path
            // variables are bound.
            UriTemplate uriTemplate = new UriTemplate("jobs/cancelAllJobsForAgents");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            // The request object is passed whole as the only positional argument on the in-process
            // path.
            inMemoryParameters.Add(request);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelAllJobsForAgents()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelAllJobsForAgents", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelAllJobsForAgents()");
                
                // POST with request as the body. A null request is passed on unchanged, since
                // nothing here checks it.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), request, "POST");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the CancelAllJobsForAgents.
        /// </summary>
        /// <param name="request">The cancel agent jobs request.</param>
        public Task StartCancelAllJobsForAgents(CancelAgentJobsRequest request)
        {
            // Same fixed address and one-entry argument list as CancelAllJobsForAgents.
            UriTemplate uriTemplate = new UriTemplate("jobs/cancelAllJobsForAgents");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(request);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelAllJobsForAgents()");

                // The in-process operation is named by string, so it must match the contract's
                // CancelAllJobsForAgents name exactly.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelAllJobsForAgents", inMemoryParameters);

                // Ends the mark when the task completes in any state. Because the returned task is
                // the original, a fault still reaches the caller.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // Captured once so the continuation below uses the same logger that StartMark used.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelAllJobsForAgents()");

            // The request object is again the POST body, sent without blocking.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), request, "POST");

            // The discarded continuation only closes the mark and does not affect the task the
            // caller sees.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Cancels the child job.
        /// </summary>
        /// <param name="parentJobId">The parent job id.</param>
        /// <param name="childJobId">The child job id.</param>
        public void CancelChildJob(string parentJobId, string childJobId)
        {
            // There are two path variables, each encoded on its own. For parentJobId p1 and
            // childJobId c7 the bound address is .../jobmgr/jobs/p1/childJobs/c7.
            UriTemplate uriTemplate = new UriTemplate("jobs/{parentJobId}/childJobs/{childJobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("parentJobId", ParameterEncoder.Encode(parentJobId));
            parameters.Add("childJobId", ParameterEncoder.Encode(childJobId));

            // Parent first, then child, matching the method's own parameter order, because the
            // list is positional and has no names.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(parentJobId);
            inMemoryParameters.Add(childJobId);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelChildJob()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelChildJob", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelChildJob()");
                
                // A DELETE with no body on the nested childJobs address, with both encoded ids in
                // the path.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "DELETE");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the cancel child job.
        /// </summary>
        /// <param name="parentJobId">The parent job id.</param>
        /// <param name="childJobId">The child job id.</param>
        public Task StartCancelChildJob(string parentJobId, string childJobId)
        {
            // Same two-variable template and encoded values as CancelChildJob.
            UriTemplate uriTemplate = new UriTemplate("jobs/{parentJobId}/childJobs/{childJobId}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("parentJobId", ParameterEncoder.Encode(parentJobId));
            parameters.Add("childJobId", ParameterEncoder.Encode(childJobId));

            // Raw ids in parent-then-child order; swapping these two lines would swap the
            // arguments the in-process operation receives.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(parentJobId);
            inMemoryParameters.Add(childJobId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelChildJob()");

                // Returns a non-generic Task that completes once the child cancel has finished
                // in-process.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "CancelChildJob", inMemoryParameters);

                // Ends the mark in every final state of the task.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // A second name is needed because performanceLogger is scoped to the if block above.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.CancelChildJob()");
                
            // The same DELETE as CancelChildJob, started asynchronously.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "DELETE");

            // Ends the HTTP mark once the DELETE task completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the jobs.
        /// </summary>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>BackgroundJobInfoCollection</returns>
        public BackgroundJobInfoCollection GetJobs(BackgroundJobSearchParameters searchParameters)
        {
            // The filter goes in the body of a PUT to jobs/all, so the address has no variables
            // and the collection stays empty.
            UriTemplate uriTemplate = new UriTemplate("jobs/all");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobs()");

                // Yields BackgroundJobInfoCollection, the full info type. GetJobsByPage yields the
                // light collection instead.
                var result = ExecuteInMemoryServiceCall<BackgroundJobInfoCollection>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobs", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);

                return result;   
            }

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobs()");

            // In the two-type-argument helper, the response type comes first and the body type
            // second; searchParameters is the body and PUT is the verb.
            var response = ExecuteServiceCall<BackgroundJobInfoCollection, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetJobs.
        /// </summary>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>Task</returns>
        public Task<BackgroundJobInfoCollection> StartGetJobs(BackgroundJobSearchParameters searchParameters)
        {
            // Same jobs/all address and search-parameters argument as GetJobs.
            UriTemplate uriTemplate = new UriTemplate("jobs/all");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobs()");

                // The typed Start helper hands back a Task<BackgroundJobInfoCollection>, which is
                // returned to the caller unwrapped.
                var result = StartExecuteInMemoryServiceCall<BackgroundJobInfoCollection>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobs", inMemoryParameters);

                // The in-process mark ends when the query task reaches any final state.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            // Renamed to avoid clashing with performanceLogger, which is declared inside the if
            // block.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobs()");

            // The same PUT with the filter body as GetJobs, started without blocking.
            var response = StartExecuteServiceCall<BackgroundJobInfoCollection, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            // Closes the mark after the query completes. The caller may observe the result first.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the jobs count.
        /// </summary>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>Jobs count.</returns>
        public int GetJobsCount(BackgroundJobSearchParameters searchParameters)
        {
            // Takes the same search-parameters body as GetJobs, but sends it to jobs/count, and
            // the result is a count, not the jobs.
            UriTemplate uriTemplate = new UriTemplate("jobs/count");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsCount()");

                // Because the type argument is int, the in-process result is a value and cannot be
                // null.
                var result = ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobsCount", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);

                return result;   
            }

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsCount()");

            // A PUT with the filter as the body, typed as an int response.
            var response = ExecuteServiceCall<int, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetJobsCount.
        /// </summary>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>Task</returns>
        public Task<int> StartGetJobsCount(BackgroundJobSearchParameters searchParameters)
        {
            // Same jobs/count address and single filter argument as GetJobsCount.
            UriTemplate uriTemplate = new UriTemplate("jobs/count");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsCount()");

                // Returns a Task<int> whose Result is the count once it completes.
                var result = StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobsCount", inMemoryParameters);

                // The mark ends when the count task finishes in any state.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsCount()");

            // The same count PUT as GetJobsCount, started asynchronously.
            var response = StartExecuteServiceCall<int, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the jobs by page.
        /// </summary>
        /// <param name="jobsPerPage">The jobs per page.</param>
        /// <param name="page">The page.</param>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>BackgroundJobInfoLightCollection</returns>
        public BackgroundJobInfoLightCollection GetJobsByPage(string jobsPerPage, string page, BackgroundJobSearchParameters searchParameters)
        {
            // jobsPerPage and page are strings placed into the path, not numbers. For jobsPerPage
            // 50 and page 2 the address ends in jobs/paged/50/2. Nothing here parses or
            // range-checks them, so a value such as 0 or abc is sent as given.
            UriTemplate uriTemplate = new UriTemplate("jobs/paged/{jobsPerPage}/{page}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobsPerPage", ParameterEncoder.Encode(jobsPerPage));
            parameters.Add("page", ParameterEncoder.Encode(page));

            // The in-process list holds three entries in parameter order: jobsPerPage, page, then
            // searchParameters. The HTTP branch splits the same values between the path and the
            // body.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobsPerPage);
            inMemoryParameters.Add(page);
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsByPage()");

                // The result type is the light collection, not the BackgroundJobInfoCollection
                // that GetJobs returns.
                var result = ExecuteInMemoryServiceCall<BackgroundJobInfoLightCollection>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobsByPage", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);

                return result;   
            }

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsByPage()");

            // The paging values travel in the bound path and the filter in the PUT body, so the
            // server receives them through two different channels.
            var response = ExecuteServiceCall<BackgroundJobInfoLightCollection, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetJobsByPage.
        /// </summary>
        /// <param name="jobsPerPage">The jobs per page.</param>
        /// <param name="page">The page.</param>
        /// <param name="searchParameters">The search parameters.</param>
        /// <returns>Task</returns>
        public Task<BackgroundJobInfoLightCollection> StartGetJobsByPage(string jobsPerPage, string page, BackgroundJobSearchParameters searchParameters)
        {
            // Same paged template, encoded string paging values and filter as GetJobsByPage.
            UriTemplate uriTemplate = new UriTemplate("jobs/paged/{jobsPerPage}/{page}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("jobsPerPage", ParameterEncoder.Encode(jobsPerPage));
            parameters.Add("page", ParameterEncoder.Encode(page));

            // The order must stay jobsPerPage, page, searchParameters, because the in-process call
            // matches arguments by position only.
            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(jobsPerPage);
            inMemoryParameters.Add(page);
            inMemoryParameters.Add(searchParameters);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsByPage()");

                // The Start helper returns a Task of the light collection that the signature
                // promises.
                var result = StartExecuteInMemoryServiceCall<BackgroundJobInfoLightCollection>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetJobsByPage", inMemoryParameters);

                // Ends the in-process mark in any final state of the paging task.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetJobsByPage()");

            // Paging values go in the path and the filter in the body, as in GetJobsByPage,
            // started without blocking.
            var response = StartExecuteServiceCall<BackgroundJobInfoLightCollection, BackgroundJobSearchParameters>(uriTemplate.BindByName(this.Uri, parameters), searchParameters, "PUT");

            // The HTTP mark closes when the paged query task completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the background jobs configuration.
        /// </summary>
        /// <returns>BackgroundJobServiceConfiguration</returns>
        public BackgroundJobServiceConfiguration GetBackgroundJobsConfiguration()
        {
            // There are no path variables and no arguments, so the parameter collection and the
            // in-process list are both empty, yet both are still built because the helpers take
            // them.
            UriTemplate uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

                // The empty list is passed as is, so the in-process operation is called with no
                // arguments.
                var result = ExecuteInMemoryServiceCall<BackgroundJobServiceConfiguration>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetBackgroundJobsConfiguration", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);

                return result;   
            }

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

            // A body-less GET to the config address bound under this.Uri.
            var response = ExecuteServiceCall<BackgroundJobServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET");

            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetBackgroundJobsConfiguration.
        /// </summary>
        /// <returns>Task</returns>
        public Task<BackgroundJobServiceConfiguration> StartGetBackgroundJobsConfiguration()
        {
            // Same fixed config address and empty argument list as the blocking configuration
            // getter.
            UriTemplate uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

                // Returns a Task carrying the configuration object.
                var result = StartExecuteInMemoryServiceCall<BackgroundJobServiceConfiguration>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetBackgroundJobsConfiguration", inMemoryParameters);

                // Ends the mark whether the configuration call succeeds or fails.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

            // The same GET on config, started without blocking.
            var response = StartExecuteServiceCall<BackgroundJobServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET");

            // The continuation only closes the mark; the caller awaits the original response task.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Gets the background jobs configuration, checks whether the configuration has been modified.
        /// </summary>
        /// <param name="knownETag">The known entity tag.</param>
        /// <returns>BackgroundJobServiceConfiguration</returns>
        public CachedResponse<BackgroundJobServiceConfiguration> CachedGetBackgroundJobsConfiguration(string knownETag)
        {
            // This always takes the HTTP path, whatever DoInMemoryCalls is set to. As in
            // CachedGetJob, the mark opens before the template is built, and its label is the same
            // as the non-cached configuration getter's.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

            UriTemplate uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            // knownETag is passed with the GET, and the overload returns the configuration wrapped
            // in a CachedResponse.
            var response = ExecuteServiceCall<BackgroundJobServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
         
            performanceLogger.EndMark(markId);

            return response;
        }

        /// <summary>
        /// Starts the cached GetBackgroundJobsConfiguration, checks whether the configuration has been modified.
        /// </summary>
        /// <param name="knownETag">The known entity tag.</param>
        /// <returns>Task</returns>
        public Task<CachedResponse<BackgroundJobServiceConfiguration>> StartCachedGetBackgroundJobsConfiguration(string knownETag)
        {
            // Takes the HTTP path only. The mark starts after the template and empty collection
            // are built, unlike the blocking cached form.
            UriTemplate uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsConfiguration()");

            // The helper's task already has the CachedResponse<BackgroundJobServiceConfiguration>
            // result type, so it is returned unchanged.
            var response = StartExecuteServiceCall<BackgroundJobServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            // Ends the mark once the cached configuration request completes in any state.
            response.ContinueWith(t =>
            {
                performanceLogger.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Updates the background job settings.
        /// </summary>
        /// <param name="backgroundJobSettings">The background job settings.</param>
        public void UpdateBackgroundJobSettings(BackgroundJobSettings backgroundJobSettings)
        {
            // The settings object is the PUT body to the fixed settings path, so no path variables
            // are bound.
            UriTemplate uriTemplate = new UriTemplate("settings");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            // The whole BackgroundJobSettings object is the only positional argument.
            inMemoryParameters.Add(backgroundJobSettings);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.UpdateBackgroundJobSettings()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "UpdateBackgroundJobSettings", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.UpdateBackgroundJobSettings()");
                
                // PUT with backgroundJobSettings as the body. A null settings object is passed on
                // unchanged, since nothing here checks it.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), backgroundJobSettings, "PUT");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the UpdateBackgroundJobSettings.
        /// </summary>
        /// <param name="backgroundJobSettings">The background job settings.</param>
        public Task StartUpdateBackgroundJobSettings(BackgroundJobSettings backgroundJobSettings)
        {
            // Same settings address and one-entry argument list as UpdateBackgroundJobSettings.
            UriTemplate uriTemplate = new UriTemplate("settings");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(backgroundJobSettings);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.UpdateBackgroundJobSettings()");

                // A non-generic Task, because updating settings returns no value.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "UpdateBackgroundJobSettings", inMemoryParameters);

                // Closes the mark when the update task finishes in any state.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // Named performanceLogger2 because performanceLogger lives in the if block above.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.UpdateBackgroundJobSettings()");
                
            // The same settings PUT, started without blocking.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), backgroundJobSettings, "PUT");

            // Ends the HTTP mark after the update completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Resets the background job settings.
        /// </summary>
        /// <param name="backgroundJobType">Type of the background job.</param>
        public void ResetBackgroundJobSettings(BackgroundJobType backgroundJobType)
        {
            // The job type is sent as the PUT body to the fixed resetSettings path, not as a path
            // segment.
            UriTemplate uriTemplate = new UriTemplate("resetSettings");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            // Stored in a List<object>, so it is boxed if BackgroundJobType is a value type.
            inMemoryParameters.Add(backgroundJobType);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResetBackgroundJobSettings()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "ResetBackgroundJobSettings", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResetBackgroundJobSettings()");
                
                // PUT with backgroundJobType as the body.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), backgroundJobType, "PUT");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the ResetBackgroundJobSettings.
        /// </summary>
        /// <param name="backgroundJobType">Type of the background job.</param>
        public Task StartResetBackgroundJobSettings(BackgroundJobType backgroundJobType)
        {
            // Same resetSettings address and single job-type argument as
            // ResetBackgroundJobSettings.
            UriTemplate uriTemplate = new UriTemplate("resetSettings");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(backgroundJobType);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResetBackgroundJobSettings()");

                // Returns a plain Task; completion means the reset call has finished.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "ResetBackgroundJobSettings", inMemoryParameters);

                // Ends the in-process mark in any final state.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // Separate name for the logger local, because performanceLogger is already taken in
            // the nested scope.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResetBackgroundJobSettings()");
                
            // The same PUT carrying the job type, started asynchronously.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), backgroundJobType, "PUT");

            // Closes the HTTP mark once the reset task completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Determines whether background jobs processing is in suspended, suspending or started state.
        /// </summary>
        /// <returns>
        /// BackgroundJosProcessingState
        /// </returns>
        public BackgroundJosProcessingState GetBackgroundJobsProcessingState()
        {
            // No path variables and no arguments. The HTTP branch reads the state by sending a PUT
            // with no body to jobs/processingstate.
            UriTemplate uriTemplate = new UriTemplate("jobs/processingstate");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsProcessingState()");

                // The in-process call takes an empty argument list and returns the state value
                // directly.
                var result = ExecuteInMemoryServiceCall<BackgroundJosProcessingState>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetBackgroundJobsProcessingState", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);

                return result;   
            }

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsProcessingState()");

            // Sends PUT with no body to the bound jobs/processingstate address, and the helper is
            // typed to return the state value.
            var response = ExecuteServiceCall<BackgroundJosProcessingState>(uriTemplate.BindByName(this.Uri, parameters), "PUT");

            performanceLogger.EndMark(httpMarkId);

            return response;
        }

        /// <summary>
        /// Starts the GetBackgroundJobsProcessingState.
        /// </summary>
        /// <returns>
        /// Task(BackgroundJosProcessingState)
        /// </returns>
        public Task<BackgroundJosProcessingState> StartGetBackgroundJobsProcessingState()
        {
            // Same jobs/processingstate address and empty argument list as the blocking state
            // query.
            UriTemplate uriTemplate = new UriTemplate("jobs/processingstate");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string inMemoryMarkId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(inMemoryMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsProcessingState()");

                // Returns a Task whose result is the processing state.
                var result = StartExecuteInMemoryServiceCall<BackgroundJosProcessingState>("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "GetBackgroundJobsProcessingState", inMemoryParameters);

                // Ends the mark whatever the outcome of the state task.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(inMemoryMarkId);
                });
                return result;
            }

            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.GetBackgroundJobsProcessingState()");

            // The same body-less PUT as the blocking form, started without blocking.
            var response = StartExecuteServiceCall<BackgroundJosProcessingState>(uriTemplate.BindByName(this.Uri, parameters), "PUT");

            // The HTTP mark closes after the state request completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Suspends the background jobs processing.
        /// </summary>
        /// <param name="cancelRunningJobs">if set to <c>true</c> after suspending processing cancel all background jobs which are running.</param>
        public void SuspendBackgroundJobsProcessing(string cancelRunningJobs)
        {
            // cancelRunningJobs is a string in the path, so for "true" the address ends in
            // jobs/suspendprocessing/true. Nothing here checks that the value parses as a boolean.
            UriTemplate uriTemplate = new UriTemplate("jobs/suspendprocessing/{cancelRunningJobs}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("cancelRunningJobs", ParameterEncoder.Encode(cancelRunningJobs));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            // The in-process path gets the raw string, not the encoded one that goes into the
            // path.
            inMemoryParameters.Add(cancelRunningJobs);

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.SuspendBackgroundJobsProcessing()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "SuspendBackgroundJobsProcessing", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.SuspendBackgroundJobsProcessing()");
                
                // PUT with no body; on this path the flag reaches the server only through the path
                // segment.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "PUT");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the SuspendBackgroundJobsProcessing.
        /// </summary>
        /// <param name="cancelRunningJobs">if set to <c>true</c> after suspending processing cancel all background jobs which are running.</param>
        public Task StartSuspendBackgroundJobsProcessing(string cancelRunningJobs)
        {
            // Same template and encoded flag segment as SuspendBackgroundJobsProcessing.
            UriTemplate uriTemplate = new UriTemplate("jobs/suspendprocessing/{cancelRunningJobs}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("cancelRunningJobs", ParameterEncoder.Encode(cancelRunningJobs));

            var inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(cancelRunningJobs);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.SuspendBackgroundJobsProcessing()");

                // A non-generic Task, because suspending returns no value.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "SuspendBackgroundJobsProcessing", inMemoryParameters);

                // Ends the mark once the suspend task reaches any final state.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // Renamed so it does not clash with performanceLogger in the if block.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.SuspendBackgroundJobsProcessing()");
                
            // The same body-less suspend PUT, started asynchronously.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "PUT");

            // Closes the HTTP mark after the suspend request completes.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }

        /// <summary>
        /// Resumes the background jobs processing.
        /// </summary>
        public void ResumeBackgroundJobsProcessing()
        {
            // Fixed path and no arguments: the in-process list is empty and the PUT has no body.
            UriTemplate uriTemplate = new UriTemplate("jobs/resumeprocessing");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResumeBackgroundJobsProcessing()");

                // Calls the resume operation in-process with no arguments.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "ResumeBackgroundJobsProcessing", inMemoryParameters);

                WebPerformanceLogger.Current.EndMark(markId);
            }
            else
            {
                string markId = (WebPerformanceLogger.Current is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResumeBackgroundJobsProcessing()");
                
                // A body-less PUT to the bound jobs/resumeprocessing address.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "PUT");

                WebPerformanceLogger.Current.EndMark(markId);
            }
        }

        /// <summary>
        /// Starts the ResumeBackgroundJobsProcessing.
        /// </summary>
        public Task StartResumeBackgroundJobsProcessing()
        {
            // Same fixed resumeprocessing address and empty argument list as
            // ResumeBackgroundJobsProcessing.
            UriTemplate uriTemplate = new UriTemplate("jobs/resumeprocessing");
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var inMemoryParameters = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string markId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResumeBackgroundJobsProcessing()");

                // Returns a plain Task that completes once resuming has finished in-process.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement", "ResumeBackgroundJobsProcessing", inMemoryParameters);

                // Ends the mark in any final state of the resume task.
                result.ContinueWith(t =>
                {
                    performanceLogger.EndMark(markId);
                });

                return result;
            }

            // A separate name is needed because performanceLogger is declared in the if block
            // above.
            WebPerformanceLogger performanceLogger2 = WebPerformanceLogger.Current;
            string httpMarkId = (performanceLogger2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(httpMarkId, "WCF", "Replay.Core.Contracts.BackgroundJobs.IBackgroundJobManagement.ResumeBackgroundJobsProcessing()");
                
            // The same body-less resume PUT, started without blocking.
            var response = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "PUT");

            // Closes the HTTP mark once the resume request completes. The caller gets the original
            // task, not this continuation.
            response.ContinueWith(t =>
            {
                performanceLogger2.EndMark(httpMarkId);
            });

            return response;
        }
        #endregion
    }
}
