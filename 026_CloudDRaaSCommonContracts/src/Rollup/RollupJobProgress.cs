/*
 * Progress report for a rollup job on one agent and core: completion and failure flags with an
 * optional message, byte counts and rate, the number of volumes to process, and the volume images
 * processed or skipped. Its data contract name is RollupProgress, so the wire name differs from
 * the class name.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Storage;

    [DataContract(Name = "RollupProgress", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class RollupJobProgress
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        /// <summary>
        /// IsCompleted and IsFailed are separate flags and nothing here keeps them consistent; a
        /// false value is omitted and reads back as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IsCompleted { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool IsFailed { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string FailureMessage { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong ProcessedBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong TotalBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double ProgressBytesPerSecond { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public uint VolumesToProcessCount { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<VolumeImageId> ProcessedVolumeIds { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<VolumeImageId> SkippedVolumeIds { get; set; }
    }
}
