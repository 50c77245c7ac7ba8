/*
 * Gives callers the seeding-job operations (validate, create, update, cancel and list) in a
 * blocking form and in a Task-returning Start form. Each operation method builds a relative
 * UriTemplate, a NameValueCollection of encoded path values and a positional argument list, then
 * branches on DoInMemoryCalls. When it is true, the interface name, operation name and argument
 * list go to ExecuteInMemoryServiceCall. When it is false, the template is bound against Uri and
 * an HTTP request goes out through ExecuteServiceCall. Both branches wrap the call in a
 * WebPerformanceLogger StartMark/EndMark pair sharing one tag, and the Start variants close that
 * pair in a task continuation.
 */
using Replay.Common.Contracts.Cloud.Amazon.Seeding;
using Replay.Core.Contracts.AmazonSeeding;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Each operation exists twice: the blocking method waits for the call, and the Start method
    /// hands back the running task; both build the same template, path values and argument list.
    /// </summary>
    public class AmazonSeedingManagementCoreClient : ClientBase, IAmazonSeedingManagementCoreClient
    {
        internal AmazonSeedingManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "amazonSeeding/"))
        {
            // Read by every operation below to choose in-process dispatch over an HTTP request; it
            // is fixed for the life of the instance.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

     
     	/// <summary>
     	/// Passes the current Uri, the amazonSeeding-based address, to the base class overload, so
     	/// the connection is re-established against the same endpoint.
     	/// </summary>
     	public void ResetConnection()
		{
			ResetConnection(Uri);
		}



        /// <summary>
        /// Validates the request. Does not actually create the job. It only validates we can actually create the job. This
        /// will help us limit the time of a job creation (and the associated user experience) by ensuring we can create the 
        /// job immediately.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public void ValidateRequest(AmazonSeedJobRequest request)
        {
            // "validate" has no variables, so queryParams stays empty and binding only adds the
            // path segment.
            UriTemplate template = new UriTemplate("validate");
            NameValueCollection queryParams = new NameValueCollection();
    		// The in-memory branch reads this list as the operation's arguments in order; the HTTP
    		// branch ignores it and sends the request as the body instead.
    		var parameters = new List<object>();
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID tag; any other
                // logger gets string.Empty. StartMark and EndMark take the same tag, so the pair
                // matches up.
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.ValidateRequest()");
                // Dispatches by interface name and operation name; those two strings must match
                // the contract's names for the call to resolve.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "ValidateRequest", parameters);
                // Reached only if the call returns normally; an exception from the call propagates
                // and this mark is not closed.
                logger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.ValidateRequest()");
                // Posts the request object as the body to Uri + "validate"; nothing comes back, so
                // success means the call did not throw.
                ExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                logger.EndMark(tag);
            }
        }




        /// <summary>
        /// Validates the request. Does not actually create the job. It only validates we can actually create the job. This
        /// will help us limit the time of a job creation (and the associated user experience) by ensuring we can create the 
        /// job immediately.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public Task StartValidateRequest(AmazonSeedJobRequest request)
        {
            UriTemplate template = new UriTemplate("validate");
            NameValueCollection queryParams = new NameValueCollection();
    		var parameters = new List<object>();
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.ValidateRequest()");
                
                // The task is returned as soon as the call has started; validation errors surface
                // when the caller awaits it, not here.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "ValidateRequest", parameters);
                // The continuation runs when the task finishes, whether it completed, faulted or
                // was cancelled, so the mark closes in every case. The caller gets the original
                // task, not this continuation, so awaiting it does not wait for EndMark.
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.ValidateRequest()");
                
                // Same URI, verb and body as ValidateRequest, but started without blocking.
                var result = StartExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
        }



        /// <summary>
        /// Creates the job.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public void CreateJob(AmazonSeedJobRequest request)
        {
            // Uses the same HTTP shape as validation, POST with the request as body, but targets
            // "createJob", so the two calls differ only by path.
            UriTemplate template = new UriTemplate("createJob");
            NameValueCollection queryParams = new NameValueCollection();
    		var parameters = new List<object>();
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CreateJob()");
                // The in-memory call takes the same single-element argument list that validation
                // uses, with "CreateJob" as the operation name.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "CreateJob", parameters);
                logger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CreateJob()");
                ExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                logger.EndMark(tag);
            }
        }




        /// <summary>
        /// Creates the job.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public Task StartCreateJob(AmazonSeedJobRequest request)
        {
            UriTemplate template = new UriTemplate("createJob");
            NameValueCollection queryParams = new NameValueCollection();
    		var parameters = new List<object>();
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CreateJob()");
                
                // Returns the running task; the mark stays open until it finishes, through the
                // continuation on the next line.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "CreateJob", parameters);
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CreateJob()");
                
                // Builds the identical POST as CreateJob; only the completion handling differs.
                var result = StartExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
        }



        /// <summary>
        /// /Updates the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public void UpdateJob(string jobId, AmazonSeedJobRequest request)
        {
            // {jobId} is filled by name from queryParams, so the key added below must match the
            // template variable exactly.
            UriTemplate template = new UriTemplate("updateJob/{jobId}");
            NameValueCollection queryParams = new NameValueCollection();
    		// The id is passed through ParameterEncoder before binding, so characters such as "/"
    		// in an id do not split the path into extra segments.
    		queryParams.Add("jobId", ParameterEncoder.Encode(jobId));
    		var parameters = new List<object>();
            // The in-memory argument list carries the raw, unencoded jobId followed by the
            // request, in the order the method received them; only the HTTP path uses the encoded
            // form.
            parameters.Add(jobId);
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.UpdateJob()");
                // Receives both jobId and request positionally, whereas the HTTP branch puts jobId
                // in the path and request in the body.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "UpdateJob", parameters);
                logger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.UpdateJob()");
                // For jobId "j1" this posts the request to Uri + "updateJob/j1", with the encoded
                // id as the last path segment.
                ExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                logger.EndMark(tag);
            }
        }




        /// <summary>
        /// /Updates the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="request">The request.</param>
        /// <exception cref="System.Net.WebException">
        public Task StartUpdateJob(string jobId, AmazonSeedJobRequest request)
        {
            UriTemplate template = new UriTemplate("updateJob/{jobId}");
            NameValueCollection queryParams = new NameValueCollection();
    		// The id is encoded here just as in UpdateJob, so both forms produce the same URI for
    		// the same id.
    		queryParams.Add("jobId", ParameterEncoder.Encode(jobId));
    		var parameters = new List<object>();
            parameters.Add(jobId);
            parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.UpdateJob()");
                
                // The two-element list goes to the in-memory call in the same order as in
                // UpdateJob.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "UpdateJob", parameters);
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.UpdateJob()");
                
                // Same POST as UpdateJob; the returned task carries any failure of the request.
                var result = StartExecuteServiceCall(template.BindByName(Uri, queryParams), request, "POST");
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
        }



        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="jobId">The job id.</param>
        /// <exception cref="System.Net.WebException">
        public void CancelJob(string accountId, string jobId)
        {
            // Both values travel in the path, in the order accountId then jobId; this operation
            // has no request body.
            UriTemplate template = new UriTemplate("cancelJob/{accountId}/{jobId}");
            NameValueCollection queryParams = new NameValueCollection();
    		// Each value is encoded on its own, so both keys must be present and must match
    		// {accountId} and {jobId} in the template.
    		queryParams.Add("accountId", ParameterEncoder.Encode(accountId));
    		queryParams.Add("jobId", ParameterEncoder.Encode(jobId));
    		var parameters = new List<object>();
            // The raw ids go into the in-memory list in the same order as the path segments:
            // account first, then job.
            parameters.Add(accountId);
            parameters.Add(jobId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CancelJob()");
                // Takes the two unencoded ids as its arguments; no encoding is applied on this
                // path.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "CancelJob", parameters);
                logger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CancelJob()");
                // Uses the ExecuteServiceCall overload that takes no body: for account "a1" and
                // job "j1" it posts to Uri + "cancelJob/a1/j1" with nothing but the URI and the
                // verb.
                ExecuteServiceCall(template.BindByName(Uri, queryParams), "POST");
                logger.EndMark(tag);
            }
        }




        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="jobId">The job id.</param>
        /// <exception cref="System.Net.WebException">
        public Task StartCancelJob(string accountId, string jobId)
        {
            UriTemplate template = new UriTemplate("cancelJob/{accountId}/{jobId}");
            NameValueCollection queryParams = new NameValueCollection();
    		queryParams.Add("accountId", ParameterEncoder.Encode(accountId));
    		// Encoded in the same way as in CancelJob, so both forms bind to the same URI.
    		queryParams.Add("jobId", ParameterEncoder.Encode(jobId));
    		var parameters = new List<object>();
            parameters.Add(accountId);
            parameters.Add(jobId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CancelJob()");
                
                // Passes the account id and job id, in that order, as the in-memory arguments.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "CancelJob", parameters);
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.CancelJob()");
                
                // Sends a bodiless POST like CancelJob does, without waiting for it to finish.
                var result = StartExecuteServiceCall(template.BindByName(Uri, queryParams), "POST");
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
        }



        /// <summary>
        /// Get a listing of all seed jobs for the specified account. This retrieves all
        /// jobs - including jobs that were created successfully and validation errored jobs.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>
        /// a listing of jobs that the user created for AmazonSeeding
        /// </returns>
        /// <exception cref="System.Net.WebException">
        public SeedJobCollection SeedJobList(string accountId)
        {
            // The account id alone selects the listing; the template has a single variable.
            UriTemplate template = new UriTemplate("seedJobs/{accountId}");
            NameValueCollection queryParams = new NameValueCollection();
    		// Encoded before binding, so an account id with reserved characters still lands in a
    		// single path segment.
    		queryParams.Add("accountId", ParameterEncoder.Encode(accountId));
    		var parameters = new List<object>();
            // Only the raw account id goes into the in-memory argument list.
            parameters.Add(accountId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.SeedJobList()");
                // The generic overload returns the operation's result typed as SeedJobCollection;
                // it is handed back after the mark closes.
                var result = ExecuteInMemoryServiceCall<SeedJobCollection>("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "SeedJobList", parameters);
                logger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.SeedJobList()");
                // Sends PUT with no body and reads a SeedJobCollection from the response; for
                // account "a1" the address is Uri + "seedJobs/a1".
                var result = ExecuteServiceCall<SeedJobCollection>(template.BindByName(Uri, queryParams), "PUT");
                logger.EndMark(tag);
                return result;
            }
        }




        /// <summary>
        /// Get a listing of all seed jobs for the specified account. This retrieves all
        /// jobs - including jobs that were created successfully and validation errored jobs.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>
        /// a listing of jobs that the user created for AmazonSeeding
        /// </returns>
        /// <exception cref="System.Net.WebException">
        public Task<SeedJobCollection> StartSeedJobList(string accountId)
        {
            UriTemplate template = new UriTemplate("seedJobs/{accountId}");
            NameValueCollection queryParams = new NameValueCollection();
    		queryParams.Add("accountId", ParameterEncoder.Encode(accountId));
    		var parameters = new List<object>();
            parameters.Add(accountId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.SeedJobList()");
                
                // The task's result is the SeedJobCollection. The mark closes when the task
                // finishes, not when the caller reads Result.
                var result = StartExecuteInMemoryServiceCall<SeedJobCollection>("Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement", "SeedJobList", parameters);
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(
                            tag,
                            "WCF",
                            "Replay.Core.Contracts.AmazonSeeding.IAmazonSeedingManagement.SeedJobList()");
                
                // Same PUT and URI as SeedJobList; the collection arrives as the task's result,
                // and a failed request faults the task instead of throwing here.
                var result = StartExecuteServiceCall<SeedJobCollection>(template.BindByName(Uri, queryParams), "PUT");
                result.ContinueWith(t => logger.EndMark(tag));
                
                return result;
            }
        }


    }
}
