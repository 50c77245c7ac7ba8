namespace Replay.Core.Contracts.Dashboard
{

    using System;

    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Interface implemented by dashboard reports service used to perform dashboard tasks, such as getting job counts, status information among other report information for Dashboard but may include other tools as well
    /// </summary>   
    public interface IDashboardReportsService
    {
        #region Operations
        /// <summary>
        /// Gets job type status counts for all job types
        /// </summary>
        /// <param name="startTime">The start time used for determining the job type status counts timeframes</param>
        /// <param name="endTime">The time used for timespan when evaluating job status counts</param>
        /// <returns>A JobTypeStatusCountCollection containing properties depicting all job type status counts for all jobs types</returns>
        JobTypeStatusCountCollection GetStatusCountsForAllJobTypes(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Gets job status counts for agents
        /// </summary>
        /// <param name="startTime">The start time used for determining the job type status counts timeframes</param>
        /// <param name="endTime">>The time used for timespan when evaluating job status counts</param>
        /// <returns>A AgentJobStatusCountCollection containing properties depicting agents' job type status counts.</returns>
        AgentJobStatusCountCollection GetJobStatusCountsForAgents(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Gets status count for a job type for a specific job type and time frame
        /// </summary>
        /// <param name="startTime">The start time used for determining the job type status counts timeframes</param>
        /// <param name="endTime">>The time used for timespan when evaluating job status counts</param>
        /// <param name="jobType">The job type used when filtering status job counts</param>
        /// <returns>A JobStatusCount specifying number of successfully and failed jobs for a specied job type.</returns>
        JobStatusCount GetStatusCountForJobType(DateTime startTime, DateTime endTime, BackgroundJobType jobType);

        /// <summary>
        /// Gets agent job status counds for jobs types that it handled with status counts for each job type
        /// </summary>
        /// <param name="startTime">The start time used for determining the job type status counts timeframes</param>
        /// <param name="endTime">>The time used for timespan when evaluating job status counts</param>
        /// <param name="jobType">The job type used when filtering status job counts</param>
        /// <returns>An AgentJobStatusCountCollection specifying number of successfully and failed jobs.</returns>
        AgentJobStatusCountCollection GetAgentJobStatusCountsForJobType(DateTime startTime, DateTime endTime, BackgroundJobType jobType);

        /// <summary>
        /// Gets info related to dashboard for a protected or replicated agent
        /// </summary>
        /// <param name="agentType">The type of agent (protected or replicated)</param>
        /// <returns>A DashboardAgentInfoCollection containing properties depicting various agent information</returns>
        DashboardAgentInfoCollection GetInfoForAgentType(AgentType agentType);

        /// <summary>
        /// Gets agent activity for agent jobs by page
        /// </summary>
        /// <param name="jobsPerPage">The number of jobs per page</param>
        /// <param name="page">The page number to download</param>
        /// <param name="startTime">The earliest date activity is to be shown in paging</param>
        /// <param name="endTime">The latest date activity is to be shown in paging</param>
        /// <returns>A AgentJobItemsInfo containing paged activity information for agent jobs</returns>
        AgentJobItemsInfo GetAgentActivityByPage(int jobsPerPage, int page, DateTime startTime, DateTime endTime);

        #endregion Operations
    }
}
