/*
 * Lists the creation states of a volume snapshot. None comes first, so it is the value of an unset
 * field.
 */
using System;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[Serializable]
	public enum O3EVolumeSnapshotCreationState
	{
		None,
		BeingReplicated,
		BeingMigrated,
		BeingCreatedInSomeOtherWay,
		MarkedForDeletion,
		IncompleteCreatedAfterRollback,
		FineAndShiny,
		Failed
	}
}
