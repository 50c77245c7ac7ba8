/*
 * Describes one disk as a data contract: its description, capacity, name and the rollback
 * partition image that sources it. No member is marked required, so on the wire any of them may be
 * absent and deserialize as null or zero.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "diskToDiskDescriptor", Namespace = DataContractNamespaces.Management)]
    public class DiskToDiskDescriptor
    {
        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "capacity")]
        public ulong Capacity { get; set; }

        [DataMember(Name = "diskName")]
        public DiskName DiskName { get; set; }

        [DataMember(Name = "sourceDiskImage")]
        public RollbackPartition SourceDiskImage { get; set; }
    }
}
