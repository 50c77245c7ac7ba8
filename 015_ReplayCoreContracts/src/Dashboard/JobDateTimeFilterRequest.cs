namespace Replay.Core.Contracts.Dashboard
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The time frame and the job type of a job status counts query.
    /// </summary>
    [DataContract(Name = "jobDateTimeFilterRequest", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class JobDateTimeFilterRequest : TimeLimits
    {
        [DataMember(Name = "jobType")]
        public BackgroundJobType JobType { get; set; }
    }
}
