using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
	/// <summary>
	/// The contract name "rollbackDisk" differs from RollbackPartition's; both share a
	/// namespace, so the two types are told apart by contract name.
	/// </summary>
	[DataContract(Name = "rollbackDisk", Namespace = DataContractNamespaces.Management)]
	public class RollbackDisk
	{
		public RollbackDisk()
		{
			// Partitions starts empty, but its public setter allows it to be replaced with null.
			Partitions = new RollbackPartitionCollection();
		}

        [DataMember(Name = "description")]
        public string Description { get; set; }

		[DataMember(Name= "diskMetadata")]
		public Disk DiskMetadata { get; set; }

		[DataMember(Name="partitions")]
		public RollbackPartitionCollection Partitions { get; set; }
	}

    [CollectionDataContract(Name= "rollbackDisks", ItemName = "rollbackPartition", Namespace = DataContractNamespaces.Management)]
    public class RollbackDiskCollection : Collection<RollbackDisk>
    {

    }
}
