/*
 * Serializable request that opens a volume image replication session. It carries the agent and job
 * ids, the image header, disk, snapshot and configuration metadata for ESX and Hyper-V sources,
 * exclusion data, storage flags, an optional encryption key, sizes and a session timeout. The
 * sender fills only the members that fit the source; unset members travel as their defaults.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Contracts.Virtualization;
using Replay.Core.Contracts.Encryption;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.VSphere.DiskVolumes;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// KnownType lets the serializer accept a StartO3EDirectVolumeImageReplicationSessionRequest
	/// wherever this type is declared; without it that subtype fails to serialize.
	/// </summary>
	[KnownType(typeof(StartO3EDirectVolumeImageReplicationSessionRequest))]
	[DataContract(Name = "startVolumeImageReplicationSessionRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class StartVolumeImageReplicationSessionRequest
	{
		/// <summary>
		/// Wire names come from the Name arguments, so properties can be renamed freely, but the
		/// names themselves must stay fixed for both sides to agree.
		/// </summary>
		[DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }

		[DataMember(Name = "jobId")]
		public Guid JobId { get; set; }

		[DataMember(Name = "header")]
		public VolumeImageHeader Header { get; set; }

		[DataMember(Name = "volumePhysicalDisks")]
		public VolumePhysicalDisksCollection VolumePhysicalDisks { get; set; }

		[DataMember(Name = "esxVolumeSnapshotMetadata")]
		public EsxVolumeSnapshotMetadata EsxVolumeSnapshotMetadata { get; set; }

		[DataMember(Name = "hyperVVolumeSnapshotMetadata")]
		public HyperVVolumeSnapshotMetadata HyperVVolumeSnapshotMetadata { get; set; }

		[DataMember(Name = "shadowCopyFiles")]
		public ShadowCopyFilesCollection ShadowCopyFiles { get; set; }

		[DataMember(Name = "excludedFilesSettings")]
		public ExcludedFilesSettings ExcludedFilesSettings { get; set; }

		[DataMember(Name = "excludedFilesExtents")]
		public ExcludedFilesExtentCollection ExcludedFilesExtents { get; set; }

		/// <summary>
		/// Both configuration collections share one type and are kept apart only by their wire
		/// names, hyperVConfigFiles and esxConfigFiles.
		/// </summary>
		[DataMember(Name = "hyperVConfigFiles")]
		public VirtualMachineConfigurationFileCollection HyperVConfigurationFiles { get; set; }

		[DataMember(Name = "esxConfigFiles")]
		public VirtualMachineConfigurationFileCollection EsxConfigurationFiles { get; set; }

		[DataMember(Name = "isDeduplicated")]
		public bool IsDeduplicated { get; set; }

		[DataMember(Name = "isCompressed")]
		public bool IsCompressed { get; set; }

		/// <summary>
		/// EmitDefaultValue = false leaves the element out when no key is set, so the receiver gets
		/// null instead of an empty key.
		/// </summary>
		[DataMember(Name = "encryptionKey", EmitDefaultValue = false)]
		public ExportedKey EncryptionKey { get; set; }

		[DataMember(Name = "totalCapacity")]
		public ulong TotalCapacity { get; set; }

		[DataMember(Name = "imageSize")]
		public ulong ImageSize { get; set; }

		[DataMember(Name = "sessionTimeout")]
		public TimeSpan SessionTimeout { get; set; }

		[DataMember(Name = "isSynthetic")]
		public bool IsSynthetic { get; set; }
	}
}
