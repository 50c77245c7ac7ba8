namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The configuration of the background job service: the settings of each job type.
    /// </summary>
    [DataContract(Name = "backgroundJobServiceConfiguration", Namespace = Constants.ManagementNamespace)]
    public class BackgroundJobServiceConfiguration
    {
        public BackgroundJobServiceConfiguration()
        {
            JobSettings = new List<BackgroundJobSettings>();
        }

        [DataMember(Name = "jobSettings")]
        public List<BackgroundJobSettings> JobSettings { get; set; }
    }
}
