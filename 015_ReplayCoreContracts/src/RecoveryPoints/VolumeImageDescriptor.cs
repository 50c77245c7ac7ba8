/*
 * Serializable reference to a volume image: its string id plus a nested RecoveryPointDescriptor
 * for its recovery point and agent.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DataContract(Name = "volumeImageDescriptor", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumeImageDescriptor
	{
		[DataMember(Name = "volumeImageId")]
		public string VolumeImageId { get; set; }

		[DataMember(Name = "recoveryPoint")]
		public RecoveryPointDescriptor RecoveryPoint { get; set; }
	}
}
