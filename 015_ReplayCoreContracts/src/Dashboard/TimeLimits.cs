namespace Replay.Core.Contracts.Dashboard
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The time frame of a dashboard or recovery points query.
    /// </summary>
    [DataContract(Name = "timeLimits", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class TimeLimits
    {
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }
    }
}
