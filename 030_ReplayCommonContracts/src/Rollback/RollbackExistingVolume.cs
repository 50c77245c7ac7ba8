using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
	/// <summary>
	/// A host volume that already exists and can be restored in place, without new partitioning.
	/// </summary>
	[DataContract(Name = "rollbackExistingVolume", Namespace = DataContractNamespaces.Management)]
	public sealed class RollbackExistingVolume
	{
		[DataMember(Name = "sourceVolumeId")]
		public string SourceVolumeId { get; set; }

		[DataMember(Name = "sourceVolumeDisplayName")]
		public string SourceVolumeDisplayName { get; set; }

		/// <summary>
		/// The target is given both by volume name and by disk number; the two should refer to the
		/// same disk.
		/// </summary>
		[DataMember(Name = "targetVolumeName")]
		public VolumeName TargetVolumeName { get; set; }
		
		[DataMember(Name = "targetDiskNumber")]
		public uint TargetDiskNumber { get; set; }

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
	}
}
