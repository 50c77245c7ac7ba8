/*
 * Describes one disk to roll back: the target disk, an image file, epoch values, flags, source
 * disk capacity and name, and a driver volume identifier, all serialized under a fixed contract
 * name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Rollback
{
    [DataContract(Name = "diskRollbackSpecification", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskRollbackSpecification
    {
        /// <summary>
        /// Order values 1 through 9 fix the element sequence in the serialized form, so renumbering
        /// or inserting members changes the wire layout.
        /// </summary>
        [DataMember(Name = "diskName", Order = 1)]
        public DiskName DiskName { get; set; }

        [DataMember(Name = "imageFile", Order = 2)]
        public string ImageFile { get; set; }

        [DataMember(Name = "epoch", Order = 3)]
        public uint Epoch { get; set; }

        [DataMember(Name = "flags", Order = 4)]
        public RollbackFlags Flags { get; set; }

        [DataMember(Name = "sourceDiskCapacity", Order = 5)]
        public ulong SourceDiskCapacity { get; set; }

        [DataMember(Name = "startEpoch", Order = 6)]
        public uint StartEpoch { get; set; }

        [DataMember(Name = "sourceDiskName", Order = 7)]
        public string SourceDiskName { get; set; }

        [DataMember(Name = "newEpoch", Order = 8)]
        public uint NewEpoch { get; set; }

        [DataMember(Name = "driverVolumeId", Order = 9)]
        public Guid DriverVolumeId { get; set; }
    }
}
