/*
 * Names the kinds of limit a license may carry: numeric maxima and minima, plus capability and
 * restriction settings.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	[DataContract]
	public enum ConstraintTypeDefinition
	{
		[EnumMember]
		Unknown = 0,

		/// <summary>
		/// Only Unknown has an explicit value, and the rest count up from it. MaxRepoCapacityTB is
		/// 1 and CanUseRemoteO3ERepo is 18, and inserting a member mid-list renumbers every member
		/// after it.
		/// </summary>
		[EnumMember]
		MaxRepoCapacityTB,

		[EnumMember]
		MaxMasterReplicationCores,

		[EnumMember]
		MaxSlaveReplicationCores,

		[EnumMember]
		MaxNumberOfSimultaneousRollups,

		[EnumMember]
		MaxNumberOfEncryptionKeys,

		[EnumMember]
		MaxNumberOfAgentsForVMStandbyExport,

		[EnumMember]
		MountabilityCheckRestriction,

		[EnumMember]
		ExchangeLogTruncationRestriction,

		[EnumMember]
		SQLLogTruncationRestriction,

		[EnumMember]
		AttachabilityCheckRestriction,

		[EnumMember]
		MinSnapshotIntervalMinutes,

		[EnumMember]
		MaxSnapshotsPerDay,

		[EnumMember]
		CanCreateRepoOnNetworkShare,

		[EnumMember]
		CanUseCustomRetentionPolicy,

		[EnumMember]
		CanArchiveToCloud,

		[EnumMember]
		MaxRepositoriesNumber,

		[EnumMember]
		DefaultRepositoryType,

		[EnumMember]
		CanUseRemoteO3ERepo
	}
}
