/*
 * Carries a command to mount one recovery point, given by core, agent, recovery point id and the
 * volume images to expose. It also says where the result appears: a mount point with a mount type,
 * a network share with an allowed group, or a drive letter path.
 */
namespace Cloud.Common.Contracts.Mount {
	using System;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;
	using Cloud.Common.Contracts.Storage;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class MountCloudRecoveryPointMessage : CommandMessage {
		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public RecoveryPointId RecoveryPointId { get; set; }

		[DataMember]
		public CloudVolumeImageIdsCollection VolumeImageIds { get; set; }

		[DataMember]
		public string EncryptionKeyPassphrase { get; set; }

		[DataMember]
		public string MountPoint { get; set; }


		[DataMember]
		public MountType MountType { get; set; }

		[DataMember]
		public string ShareName { get; set; }

		[DataMember]
		public string ShareAllowedGroup { get; set; }

		/// <summary>
		/// Chooses between the drive letter path below and the other targets; the message only
		/// carries the values and does not check which of them are filled.
		/// </summary>
		[DataMember]
		public bool IsMountToDriveLetter { get; set; }

		[DataMember]
		public string DriveLetterPath { get; set; }
	}
}
