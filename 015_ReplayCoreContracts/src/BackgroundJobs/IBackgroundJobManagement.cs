/*
 * Publishes background-job administration as a WCF service with web-style HTTP routes. It covers
 * fetching one job, searching, counting or paging many, and cancelling a single job, a child job,
 * a listed set or all jobs of some agents. It also reads configuration, updates or resets per-type
 * settings, and suspends or resumes processing. Every operation declares ServerError as its fault
 * contract, so failures reach callers as that typed fault. Ids taken from a route arrive as
 * strings, because WCF binds UriTemplate path variables to string parameters, while
 * IBackgroundJobService takes the same ids as Guid.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.BackgroundJobs
{
    [ServiceContract(Namespace = Constants.ManagementApiNameSpaceVersion20100501)]
    [ManagementService("jobmgr/")]
    [Description("This interface manages background jobs. Through this interface, jobs can be retrieved (1 or many) and canceled (both parent and child jobs). " +
        "In addition, the configuration of background jobs can be retrieved and the settings for background jobs can be updated or reset via this interface.")]
    public interface IBackgroundJobManagement
    {
        /// <summary>
        /// jobId comes from the URL path, so it is text here even though jobs are identified by
        /// Guid elsewhere, as in CancelJobs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "jobs/{jobId}")]
        [Description("Gets the specified job.")]
        [FaultContract(typeof(ServerError))]
        BackgroundJobInfo GetJob(string jobId);

        /// <summary>
        /// Shares its route with GetJob; only the DELETE verb tells cancelling apart from reading.
        /// It corresponds to IBackgroundJobService.CancelJob(Guid).
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionDelete, UriTemplate = "jobs/{jobId}")]
        [Description("Cancels the job.")]
        [FaultContract(typeof(ServerError))]
        void CancelJob(string jobId);

        /// <summary>
        /// The batch form posts a GuidCollection in the body, so these ids are already typed Guids
        /// rather than path strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "jobs/cancelJobs")]
        [Description("Cancels specified jobs.")]
        [FaultContract(typeof(ServerError))]
        void CancelJobs(GuidCollection jobIds);

        /// <summary>
        /// Takes the agents inside a CancelAgentJobsRequest, while
        /// IBackgroundJobService.CancelAllJobsForAgents accepts an AgentIdsCollection directly.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "jobs/cancelAllJobsForAgents")]
        [Description("Cancels all active jobs for a provided list of agents")]
        [FaultContract(typeof(ServerError))]
        void CancelAllJobsForAgents(CancelAgentJobsRequest request);

        /// <summary>
        /// The child is addressed beneath its parent in the route, and the argument order matches
        /// IBackgroundJobService.CancelChildJob(parentJobId, childJobId).
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionDelete, UriTemplate = "jobs/{parentJobId}/childJobs/{childJobId}")]
        [Description("Cancels the child job.")]
        [FaultContract(typeof(ServerError))]
        void CancelChildJob(string parentJobId, string childJobId);

        /// <summary>
        /// Uses PUT so that the filter can travel as the request body, which a WebGet operation
        /// cannot take.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/all")]
        [Description("Gets all jobs that pass through specified filter, in memory and database.")]
        [FaultContract(typeof(ServerError))]
        BackgroundJobInfoCollection GetJobs(BackgroundJobSearchParameters searchParameters);

        /// <summary>
        /// Uses the same filter and verb as GetJobs but returns only the number of matches, so a
        /// pager can be sized without fetching the jobs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/count")]
        [Description("Gets the current number of jobs that pass through specified filter, in memory and database.")]
        [FaultContract(typeof(ServerError))]
        int GetJobsCount(BackgroundJobSearchParameters searchParameters);

        /// <summary>
        /// Page size and page number are path strings. The result is the light collection type, not
        /// full BackgroundJobInfo items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/paged/{jobsPerPage}/{page}")]
        [Description("Gets the current list of jobs that pass through specified filter, paged for easy viewing in a paged grid.")]
        [FaultContract(typeof(ServerError))]
        BackgroundJobInfoLightCollection GetJobsByPage(
            string jobsPerPage,
            string page,
            BackgroundJobSearchParameters searchParameters);

        /// <summary>
        /// Read-only. Changes go through UpdateBackgroundJobSettings and
        /// ResetBackgroundJobSettings, which mirror the methods of the same name on
        /// IBackgroundJobService.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "config")]
        [Description("Gets background jobs configuration.")]
        [FaultContract(typeof(ServerError))]
        BackgroundJobServiceConfiguration GetBackgroundJobsConfiguration();

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "settings")]
        [Description("Updates background job's settings.")]
        [FaultContract(typeof(ServerError))]
        void UpdateBackgroundJobSettings(BackgroundJobSettings backgroundJobSettings);

        /// <summary>
        /// The reset is scoped to one BackgroundJobType, so settings of other job types are not
        /// part of the call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "resetSettings")]
        [Description("Resets background job's settings to default.")]
        [FaultContract(typeof(ServerError))]
        void ResetBackgroundJobSettings(BackgroundJobType backgroundJobType);

        /// <summary>
        /// Declared as PUT with no body. The value it reports is the type of the State property on
        /// IBackgroundJobService.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/processingstate")]
        [Description("Gets state of background jobs processing (running / suspended / stopped).")]
        [FaultContract(typeof(ServerError))]
        BackgroundJosProcessingState GetBackgroundJobsProcessingState();

        /// <summary>
        /// cancelRunningJobs arrives as a path string. Per the description, new jobs are still
        /// queued while processing is suspended, but they are not started.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/suspendprocessing/{cancelRunningJobs}")]
        [Description("Suspends processing of background jobs (new jobs will be added to the queue, but won't be started.)")]
        [FaultContract(typeof(ServerError))]
        void SuspendBackgroundJobsProcessing(string cancelRunningJobs);

        /// <summary>
        /// Counterpart of SuspendBackgroundJobsProcessing; per its description, queued jobs start
        /// once processing resumes, where that is possible.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "jobs/resumeprocessing")]
        [Description("Resumes processing of background jobs (any queued jobs will be started if it's possible.)")]
        [FaultContract(typeof(ServerError))]
        void ResumeBackgroundJobsProcessing();
    }
}
