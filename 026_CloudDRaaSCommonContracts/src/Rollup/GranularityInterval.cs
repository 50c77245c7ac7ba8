/*
 * Describes one time interval by its start, its length, the cell duration used inside it and a
 * retention segment.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.Rollup;

    [DataContract(Name = "GranularityInterval", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class GranularityInterval
    {
        [DataMember(EmitDefaultValue = false)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets interval's duration
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// CellDuration.ToTimeSpan throws for the RecoveryPoint unit, so code that turns this value
        /// into a span has to handle that case.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public GranularityCellDuration CellDuration { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RetentionSegment RetentionSegment { get; set; }
    }
}
