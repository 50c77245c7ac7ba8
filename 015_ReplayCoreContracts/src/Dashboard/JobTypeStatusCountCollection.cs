namespace Replay.Core.Contracts.Dashboard
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Job status counts by job type.
    /// </summary>
    [CollectionDataContract(Name = "jobTypeStatusCounts", ItemName = "jobStatusCount", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class JobTypeStatusCountCollection : Collection<JobStatusCount>
    {
    }
}
