namespace Replay.Agent.Contracts.Rollback
{
    #region usings

    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Storage;
    using Replay.Common.Contracts.Win32Api.NativeTypes;

    #endregion

    /// <summary>
    ///     Contains data about partition to create.
    /// </summary>
    [DataContract(Name = "createPartition", Namespace = "http://vendor.example/management/api/2010/05")]
    public class CreatePartition
    {
        #region constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CreatePartition" /> class.
        /// </summary>
        public CreatePartition()
        {
            // Every field is set explicitly so a fresh request has a known state: disk zero, zero
            // capacity, not active, not swap, offset zero, and the default partition type and
            // style. SourceVolumeId starts empty rather than null, so code reading it before
            // assignment gets a string it can compare without a null check.
            this.DiskNumber = default(uint);
            this.Capacity = default(ulong);
            this.IsActive = false;
            this.Sequence = default(uint);
            this.SourceVolumeId = string.Empty;
            this.PartitionType = default(PartitionType);
            this.PartitionStyle = default(PartitionStyle);
            this.IsSwap = false;
            this.StartingOffset = default(ulong);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CreatePartition" /> class.
        /// </summary>
        /// <param name="other">
        ///     The other.
        /// </param>
        public CreatePartition(CreatePartition other)
        {
            // This is a shallow copy of all nine fields. Strings and enums are immutable, so the
            // copy shares no mutable state with the source. A null argument throws
            // NullReferenceException on this first access. A property added to the class must also
            // be added here, or copies will silently drop it.
            this.DiskNumber = other.DiskNumber;
            this.Capacity = other.Capacity;
            this.IsActive = other.IsActive;
            this.Sequence = other.Sequence;
            this.SourceVolumeId = other.SourceVolumeId;
            this.PartitionType = other.PartitionType;
            this.PartitionStyle = other.PartitionStyle;
            this.IsSwap = other.IsSwap;
            this.StartingOffset = other.StartingOffset;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the disk number for agent.
        /// </summary>
        ///
        /// <value>
        /// The disk number.
        /// </value>
        [DataMember(Name = "agentMetadata")]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// Gets or sets the partition capacity.
        /// </summary>
        ///
        /// <value>
        /// The capacity.
        /// </value>
        [DataMember(Name = "partitionCapacity")]
        public ulong Capacity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this object is active.
        /// </summary>
        ///
        /// <value>
        /// True if this object is active, false if not.
        /// </value>
        [DataMember(Name = "activeFlag")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the sequence number of volume on the disk.
        /// </summary>
        ///
        /// <value>
        /// The sequence.
        /// </value>
        [DataMember(Name = "sequence")]
        public uint Sequence { get; set; }

        /// <summary>
        /// Gets or sets the identifier for the source volume.
        /// </summary>
        ///
        /// <value>
        /// The source volume identifier.
        /// </value>
        [DataMember(Name = "sourceVolume")]
        public string SourceVolumeId { get; set; }

        /// <summary>
        /// Gets or sets the type of the partition.
        /// </summary>
        ///
        /// <value>
        /// The type of the partition.
        /// </value>
        [DataMember(Name = "partitionType")]
        public PartitionType PartitionType { get; set; }

        /// <summary>
        /// Gets or sets the partition style.
        /// </summary>
        ///
        /// <value>
        /// The partition style.
        /// </value>
        [DataMember(Name = "partitionStyle")]
        public PartitionStyle PartitionStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the is swap.
        /// </summary>
        ///
        /// <value>
        /// true if this object is swap, false if not.
        /// </value>
        [DataMember(Name = "isSwap")]
        public bool IsSwap { get; set; }

        /// <summary>
        /// Gets or sets the starting offset.
        /// </summary>
        ///
        /// <value>
        /// The starting offset.
        /// </value>
        [DataMember(Name = "partitionStartingOffset")]
        public ulong StartingOffset { get; set; }

        #endregion
    }
}
