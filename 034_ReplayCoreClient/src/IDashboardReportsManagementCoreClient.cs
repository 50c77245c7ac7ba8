/*
 * Declares the client contract for dashboard report queries: job status counts over all job types,
 * for each agent and for one job type, agent info for an AgentType, and paged agent activity. Each
 * query has a blocking form and a Start-prefixed Task form, and none has a cached form.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Dashboard;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IDashboardReportsManagementCoreClient
	{
		void ResetConnection();
		JobTypeStatusCountCollection GetStatusCountsForAllJobTypes(TimeLimits request);
		Task<JobTypeStatusCountCollection> StartGetStatusCountsForAllJobTypes(TimeLimits request);
		AgentJobStatusCountCollection GetJobStatusCountsForAgents(TimeLimits request);
		Task<AgentJobStatusCountCollection> StartGetJobStatusCountsForAgents(TimeLimits request);
		/// <summary>
		/// The single-job-type queries take a JobDateTimeFilterRequest, while the all-types and
		/// per-agent summaries above take only TimeLimits.
		/// </summary>
		JobStatusCount GetStatusCountForJobType(JobDateTimeFilterRequest request);
		Task<JobStatusCount> StartGetStatusCountForJobType(JobDateTimeFilterRequest request);
		AgentJobStatusCountCollection GetAgentJobStatusCountsForJobType(JobDateTimeFilterRequest request);
		Task<AgentJobStatusCountCollection> StartGetAgentJobStatusCountsForJobType(JobDateTimeFilterRequest request);
		DashboardAgentInfoCollection GetInfoForAgentType(AgentType agentType);
		Task<DashboardAgentInfoCollection> StartGetInfoForAgentType(AgentType agentType);
		AgentJobItemsInfo GetAgentActivityByPage(AgentPageActivityRequest request);
		Task<AgentJobItemsInfo> StartGetAgentActivityByPage(AgentPageActivityRequest request);
	}
}
