using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Lvm;

namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Full restore plan; every collection here may be null, since no constructor initializes them.
    /// </summary>
    [DataContract(Name = "partitionPlanResult", Namespace = DataContractNamespaces.Management)]
    public class PartitionPlanResult
    {
        /// <summary>
        /// Partitions that must be created on a host before rollback.
        /// Note: if a partition must be split into 2 partitions (because the
        /// existing partition was too big to fit in the image) then the original
        /// image partition information is split such that each resulting partition
        /// fits into an existing partition.
        /// </summary>
        [DataMember(Name = "new")]
        public RollbackDiskCollection NewPartitions { get; set; }
		
        /// <summary>
        /// Volumes on the host that already exist, and can be rolled back
        /// </summary>
		[DataMember(Name = "existing")]
		public RollbackExistingVolumeCollection ExistingVolumes { get; set; }

        /// <summary>
        /// Information about disk which can contain mutiple volumes such as LDM/LVM/RAID
        /// </summary>
		[DataMember(Name = "sourceTargetDisksMap")]
		public DiskToDiskCollection SourceTargetDisks { get; set; }

        /// <summary>
        /// LVM that should be reassembled on server for restore operation
        /// </summary>
        [DataMember(Name = "lvmVolumesMap")]
        public Collection<PhysicalVolumeGroup> LvmVolumes { get; set; }

        /// <summary>
        /// RAIDs that should be reassembled on server for restore operation
        /// </summary>
        [DataMember(Name = "raidVolumesMap")]
        public Collection<RaidVolumeGroup> RaidVolumes { get; set; }

        /// <summary>
        /// Image contains LVM and RAIDs as "new" disks, but actually we need
        /// remap them to new ones to use in LvmAgent/RaidAgent.
        /// NB: LLM volume groups are paired to newVirtualDiskPartitions disks by
        /// index in array
        /// </summary>
        [DataMember(Name = "newVirtualDiskPartitions")]
        public RollbackDiskCollection NewVirtualDiskPartitions { get; set; }
	}
}
