/*
 * Describes one interval of a granularity schedule: its start time and length, the cell duration
 * used inside it, and a retention segment string.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    using RecoveryPoints;

    [DataContract(Name = "granularityInterval", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GranularityInterval
    {
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "duration")]
        public TimeSpan Duration { get; set; }

        [DataMember(Name = "cellDuration")]
        public GranularityCellDuration CellDuration { get; set; }

        /// <summary>
        /// The wire name is retentionDuration, which differs from the property name, so renaming
        /// either side changes the contract.
        /// </summary>
        [DataMember(Name = "retentionDuration")]
        public string RetentionSegment { get; set; }
    }
}
