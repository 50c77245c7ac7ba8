/*
 * Settable implementation of IVolumeImage that links images into a graph through PreviousImage and
 * NextImages, alongside identity, owning core and agent, pin and orphan flags, base-image flag,
 * size and epoch numbers. Nothing here keeps the two link directions in step, and it carries no
 * serialization marks.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using Cloud.Common.Contracts.Storage;

    public class VolumeImage : IVolumeImage
    {
        public VolumeImageId Id { get; set; }

        public IEnumerable<IVolumeImage> NextImages { get; set; }

        public Guid CoreId { get; set; }

        public bool IsPinned { get; set; }

        public RecoveryPointId RecoveryPointId { get; set; }

        public DateTime UtcCreatedTimestamp { get; set; }

        public IVolumeImage PreviousImage { get; set; }

        public Guid DriverVolumeId { get; set; }

        public string VolumeName { get; set; }

        public bool IsOrphaned { get; set; }

        public string DisplayName { get; set; }

        public bool IsBaseImage { get; set; }

        public ulong Size { get; set; }

        public uint EpochNumber { get; set; }

        public uint PreviousEpochNumber { get; set; }

        public Guid AgentId { get; set; }

        public string AgentHostName { get; set; }
    }
}
