using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// One partition to be created or restored on the target disk.
    /// </summary>
    [DataContract(Name = "rollbackPartition", Namespace = DataContractNamespaces.Management)]
    public class RollbackPartition
    {
        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "sourceVolume")]
        public string SourceVolumeId { get; set; }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        /// <summary>
        /// Sequence records partition order; keep it unique per disk.
        /// </summary>
        [DataMember(Name = "sequence")]
        public uint Sequence { get; set; }

        [DataMember(Name = "originalSize")]
        public ulong OriginalSize { get; set; }

        [DataMember(Name = "active")]
        public bool IsActive { get; set; }

        [DataMember(Name = "partitionType")]
        public PartitionType PartitionType { get; set; }

        [DataMember(Name = "partitionStyle")]
        public PartitionStyle PartitionStyle { get; set; }

        /// <summary>
        /// Indicates if shrink appliocability check is required. (here is a hack for Linux)
        /// </summary>
        [DataMember(Name = "requiresShrinkAbilityCheck")]
        public bool RequiresShrinkAbilityCheck { get; set; }

        /// <summary>
        /// Indicates if a volume is from a system disk
        /// </summary>
        [DataMember(Name = "isSystem")]
        public bool IsSystem { get; set; }

        /// <summary>
        /// Indicates if a volume is from a boot disk
        /// </summary>
        [DataMember(Name = "isBoot")]
        public bool IsBoot { get; set; }

        /// <summary>
        /// The starting offset where the partition will have to be created
        /// </summary>
        [DataMember(Name = "startingOffset")]
        public ulong StartingOffset { get; set; }

        /// <summary>
        /// True only when the planned size is smaller than the image size, e.g. Size 50 GB against
        /// OriginalSize 80 GB gives true; equal or larger sizes give false.
        /// </summary>
        public bool RequiresShrinking
        {
            get { return Size < OriginalSize; }
        }
    }

    [CollectionDataContract(Name = "rollbackPartitions", Namespace = DataContractNamespaces.Management)]
    public class RollbackPartitionCollection : Collection<RollbackPartition>
    {
    }
}
