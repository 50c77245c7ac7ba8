namespace Replay.Core.Contracts.Dashboard
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Job status counts by agent and job type.
    /// </summary>
    [CollectionDataContract(Name = "agentJobStatusCounts", ItemName = "jobStatusCount", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentJobStatusCountCollection : Collection<JobStatusCount>
    {
    }
}
