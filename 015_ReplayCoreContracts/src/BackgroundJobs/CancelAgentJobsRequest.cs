namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// The agents whose active jobs are to be cancelled.
    /// </summary>
    [DataContract(Name = "cancelAgentJobsRequest", Namespace = Constants.ManagementNamespace)]
    public class CancelAgentJobsRequest
    {
        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }
    }
}
