namespace Replay.Core.Contracts.Dashboard
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The page of agent jobs to return, and the time frame of the jobs.
    /// </summary>
    [DataContract(Name = "agentPageActivityRequest", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentPageActivityRequest : TimeLimits
    {
        [DataMember(Name = "jobsPerPage")]
        public int JobsPerPage { get; set; }

        [DataMember(Name = "page")]
        public int Page { get; set; }
    }
}
