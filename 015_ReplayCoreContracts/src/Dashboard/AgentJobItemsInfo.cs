namespace Replay.Core.Contracts.Dashboard
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// One page of agent jobs, with the number of jobs on all pages.
    /// </summary>
    [DataContract(Name = "agentJobItemsInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentJobItemsInfo
    {
        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }

        [DataMember(Name = "jobs")]
        public BackgroundJobInfoCollection Jobs { get; set; }
    }
}
