/*
 * Declares the WCF web management contract for nightly jobs. It reads and writes Core-wide
 * settings, the enabled jobs for each agent and each job's configuration, either globally or per
 * agent. It also cancels running jobs and reads their status. Agent and job ids travel as URI path
 * strings, so the implementation must parse them.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.NightlyJobs
{
    [ServiceContract(Namespace = Constants.ManagementApiNamespace)]
    [ManagementService("nightlyJobs/")]
    [Description("This interface allows working with nightly jobs. Through this interface, settings for nightly jobs and the configuration of a specific Agent job can be retrieved and set. In addition, the status of nightly jobs can be retrieved and the status of nightly jobs can be checked via this interface.")]
    public interface INightlyJobsManagement
    {
        /// <summary>
        /// GET and PUT share the config template, and WCF tells them apart by HTTP method;
        /// config/{agentId} and the jobConfiguration templates below work the same way.
        /// </summary>
        [WebGet(UriTemplate = "config")]
        [Description("Gets nightly jobs settings for the Core.")]
        [FaultContract(typeof (ServerError))]
        NightlyJobsSettings GetNightlyJobsSettings();

        /// <summary>
        /// The separate configLight route returns the same NightlyJobsSettings type, which per its
        /// description carries no agent information.
        /// </summary>
        [WebGet(UriTemplate = "configLight")]
        [Description("Gets nightly jobs settings for the Core without info about agents")]
        NightlyJobsSettings GetNightlyJobsSettingsLight();

        [WebInvoke(Method = "PUT", UriTemplate = "config")]
        [Description("Sets nightly jobs settings for the Core.")]
        [FaultContract(typeof (ServerError))]
        void SetNightlyJobsSettings(NightlyJobsSettings nightlyJobsConfiguration);

        [WebGet(UriTemplate = "config/{agentId}")]
        [Description("Gets jobs for the specified agent")]
        [FaultContract(typeof (ServerError))]
        NightlyJobSettingsStateCollection GetAgentNightlyJobs(string agentId);

        /// <summary>
        /// The agent id comes from the path and the enabled job ids come from the request body.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "config/{agentId}")]
        [Description("Sets enabled nightly jobs for the agent.")]
        [FaultContract(typeof (ServerError))]
        void SetAgentNightlyJobs(string agentId, NightlyJobIdCollection enabledJobIds);

        /// <summary>
        /// The job id text has to map onto a NightlyJobId, which is the type
        /// INightlyJobsService.SetJobConfiguration expects along with an agent Guid.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "jobConfiguration/{jobId}")]
        [Description("Sets job configuration")]
        [FaultContract(typeof(ServerError))]
        void SetJobConfiguration(string jobId, NightlySettings settings);

        [WebInvoke(Method = "PUT", UriTemplate = "jobConfiguration/{jobId}/{agentId}")]
        [Description("Sets job configuration for specified agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentJobConfiguration(string jobId, string agentId, NightlySettings settings);

        /// <summary>
        /// Unlike INightlyJobsService.GetJobConfiguration, this operation has no agent id; the
        /// per-agent form is the jobConfiguration/{jobId}/{agentId} route.
        /// </summary>
        [WebGet(UriTemplate = "jobConfiguration/{jobId}")]
        [Description("Gets job configuration for the specified job")]
        [FaultContract(typeof (ServerError))]
        NightlySettings GetJobConfiguration(string jobId);

        [WebGet(UriTemplate = "jobConfiguration/{jobId}/{agentId}")]
        [Description("Gets job configuration for the specified job of the agent.")]
        [FaultContract(typeof (ServerError))]
        NightlySettings GetAgentJobConfiguration(string jobId, string agentId);

        /// <summary>
        /// A DELETE on the service root means cancel, and it acts on all nightly jobs rather than
        /// on one.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "")]
        [Description("Cancels all nightly jobs execution.")]
        [FaultContract(typeof (ServerError))]
        void CancelNightlyJobs();

        [WebGet(UriTemplate = "status")]
        [Description("Determines whether nightly jobs are in progress and then gets the transaction id of currently running jobs.")]
        [FaultContract(typeof (ServerError))]
        NightlyJobsStatus GetNightlyJobsStatus();
    }
}
