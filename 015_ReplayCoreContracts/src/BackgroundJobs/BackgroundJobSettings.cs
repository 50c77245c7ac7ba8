namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The settings of one background job type.
    /// </summary>
    [DataContract(Name = "backgroundJobSettings", Namespace = Constants.ManagementNamespace)]
    public class BackgroundJobSettings
    {
        [DataMember(Name = "jobType")]
        public BackgroundJobType JobType { get; set; }

        [DataMember(Name = "maxConcurrentJobs")]
        public int MaxConcurrentJobs { get; set; }
    }
}
