namespace Replay.Agent.Contracts.Rollback
{
    #region usings

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Lvm;
    using Replay.Common.Contracts.Raid;

    #endregion

    /// <summary>
    /// Defines a request object for partitions.
    /// </summary>
    [DataContract(Name = "partitionRequest", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PartitionRequest
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PartitionRequest" /> class.
        /// </summary>
        public PartitionRequest()
        {
            // All four collections start empty, not null. A request that only creates plain
            // partitions can leave the LVM, RAID and virtual disk lists untouched, and consumers
            // can enumerate them safely on a locally built request.
            this.PartitionsToCreate = new Collection<CreatePartition>();
            this.LvmsToCreate = new Collection<PhysicalVolumeGroup>();
            this.RaidsToCreate = new Collection<RaidVolumeGroup>();
            // Virtual disk partitions use the same CreatePartition shape as physical ones but are
            // carried in their own list, so the two kinds are never mixed in one collection.
            this.VirtualDiskPartitionsToCreate = new Collection<CreatePartition>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the partitions to create.
        /// </summary>
        ///
        /// <value>
        /// The partitions to create.
        /// </value>
        [DataMember(Name = "partitionsToCreate")]
        public ICollection<CreatePartition> PartitionsToCreate { get; set; }

        /// <summary>
        /// Gets or sets the lvms to create.
        /// </summary>
        ///
        /// <value>
        /// The lvms to create.
        /// </value>
        [DataMember(Name = "lvmsToCreate")]
        public ICollection<PhysicalVolumeGroup> LvmsToCreate { get; set; }

        /// <summary>
        /// Gets or sets the raids to create.
        /// </summary>
        ///
        /// <value>
        /// The raids to create.
        /// </value>
        [DataMember(Name = "raidsToCreate")]
        public ICollection<RaidVolumeGroup> RaidsToCreate { get; set; }

        /// <summary>
        /// Gets or sets the virtual disk partitions to create.
        /// </summary>
        ///
        /// <value>
        /// The virtual disk partitions to create.
        /// </value>
        [DataMember(Name = "virtualDiskPartitionsToCreate")]
        public ICollection<CreatePartition> VirtualDiskPartitionsToCreate { get; set; }
        #endregion
    }
}
