/*
 * Reason codes for a base image. NotApplicable is 0 and the rest count up, from UserForced at 1 to
 * RolledBackImageNotFound at 12.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	public enum BaseImageReason
	{
		NotApplicable = 0,

		UserForced,
		ExcessChangedBlocks,
		ExcessAccumulatedChangedBlocks,
		VolumeNotClean,
		FirstSnapshotOfVolume,
		ImageChainError,
		ChangedBlockOutOfRange,
		ChangedBlockInvalid,
		ChangeLogFileTooLarge,
		ErrorGettingChangedBlocks,
		EncryptionKeyChanged,
		RolledBackImageNotFound
	}
}
