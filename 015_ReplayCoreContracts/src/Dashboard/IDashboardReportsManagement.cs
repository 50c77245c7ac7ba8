namespace Replay.Core.Contracts.Dashboard
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.BackgroundJobs;

    using ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// Interface implemented by dashboard reports management service used to
    /// perform dashboard related activities, such as getting status counts
    /// for jobs over various time frames and agent types
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [ManagementService("dashboard/")]
    [Description(
        "Interface implemented by dashboard reports management service used to perform dashboard reports")]
    public interface IDashboardReportsManagement
    {
        #region Operations

        /// <summary>
        /// Gets job type status counts for all job types
        /// </summary>
        /// <param name="request">The request containing time interval options for job status counts query</param>
        /// <returns>
        /// A JobTypeStatusCountCollection containing properties depicting all job type status counts for all jobs types.
        /// Null or empty value is returned when there's no service set to handle the operation.</returns>
        [WebInvoke(UriTemplate = "jobs", Method = "POST")]
        [Description("Gets status counts for all job types")]
        [FaultContract(typeof(ServerError))]
        JobTypeStatusCountCollection GetStatusCountsForAllJobTypes(TimeLimits request);

        /// <summary>
        /// Gets job status counts for agents
        /// </summary>
        /// <param name="request">The request containing time interval options for job status counts query</param>
        /// <returns>
        /// An AgentJobStatusCountCollection containing properties depicting agents' job type status counts.
        /// Null or empty value is returned when there's no service set to handle the operation.
        /// </returns>
        [WebInvoke(UriTemplate = "agentjobscounts", Method = "POST")]
        [Description("Gets an agent's jobs with failure or success statuses for individual agent")]
        [FaultContract(typeof(ServerError))]
        AgentJobStatusCountCollection GetJobStatusCountsForAgents(TimeLimits request);

        /// <summary>
        /// Gets status count for a job type for a specific job type and time frame
        /// </summary>
        /// <param name="request">The request containing all information necessary to determine the status counts for the job type within given time</param>
        /// <returns>A JobStatusCount specifying number of successfully and failed jobs for a specied job type. Null or empty value is returned when there's no service set to handle the operation.</returns>
        [WebInvoke(UriTemplate = "jobstatuscount", Method = "POST")]
        [Description("Gets a status count for an individual job type over a period of time")]
        [FaultContract(typeof(ServerError))]
        JobStatusCount GetStatusCountForJobType(JobDateTimeFilterRequest request);

        /// <summary>
        /// Gets agent job status counds for jobs types that it handled with status counts for each job type
        /// </summary>
        /// <param name="request">The request containing all information necessary to determine the status counts for the agents and their respective jobs types within the given time</param>
        /// <returns>An AgentJobStatusCountCollection specifying number of successfully and failed jobs. Null or empty value is returned when there's no service set to handle the operation.</returns>
        [WebInvoke(UriTemplate = "agentjobcount", Method = "POST")]
        [Description("Gets a count of failures or successes of jobs statuses for an agent by job type")]
        [FaultContract(typeof(ServerError))]
        AgentJobStatusCountCollection GetAgentJobStatusCountsForJobType(JobDateTimeFilterRequest request);

        /// <summary>
        /// Gets dashboard agent info for a protected or replicated agent
        /// </summary>
        /// <param name="agentType">The type of agent (protected or replicated)</param>
        /// <returns>A DashboardAgentInfo containing properties depicting various agent information</returns>
        [WebInvoke(UriTemplate = "agentinfo", Method = "POST")]
        [Description("Gets info for a protected or replicated agent")]
        [FaultContract(typeof(ServerError))]
        DashboardAgentInfoCollection GetInfoForAgentType(AgentType agentType);

        /// <summary>
        /// Gets agent activity for essentially an agent jobs grid that is paged (used for paging through all active (non- completed jobs)
        /// </summary>
        /// <param name="request">The request containing the specified page number, number of jobs per page and filtering / sort information </param>
        /// <returns>A AgentJobItemsInfo containing paged activity information for agent jobs</returns>
        [WebInvoke(UriTemplate = "agentjobs/paged", Method = "POST")]
        [Description("Gets the current list of agent jobs, paged for easy viewing in a paged grid")]
        [FaultContract(typeof(ServerError))]
        AgentJobItemsInfo GetAgentActivityByPage(AgentPageActivityRequest request);

        #endregion
    }
}
