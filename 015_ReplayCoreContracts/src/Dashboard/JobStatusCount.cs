namespace Replay.Core.Contracts.Dashboard
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The numbers of succeeded and failed jobs of one job type, for one agent when AgentId is set.
    /// </summary>
    [DataContract(Name = "jobStatusCount", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class JobStatusCount
    {
        [DataMember(Name = "agentId", EmitDefaultValue = false)]
        public string AgentId { get; set; }

        [DataMember(Name = "jobType")]
        public BackgroundJobType JobType { get; set; }

        [DataMember(Name = "succeededCount")]
        public int SucceededCount { get; set; }

        [DataMember(Name = "failedCount")]
        public int FailedCount { get; set; }
    }
}
