namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to compute granularity intervals from a retention policy, anchored at the newest
    /// recovery point timestamp.
    /// </summary>
    [DataContract(Name = "getGranularityIntervalsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GetGranularityIntervalsRequest
    {
        /// <summary>
        /// Gets or sets Retention Policy of the rollup job.
        /// </summary>
        [DataMember(Name = "retentionPolicy")]
        public RetentionPolicy RetentionPolicy { get; set; }

        /// <summary>
        /// Gets or sets most recent recovery point timestamp.
        /// </summary>
        [DataMember(Name = "newestRecoveryPointTimestamp")]
        public DateTime NewestRecoveryPointTimestamp { get; set; }
    }
}
