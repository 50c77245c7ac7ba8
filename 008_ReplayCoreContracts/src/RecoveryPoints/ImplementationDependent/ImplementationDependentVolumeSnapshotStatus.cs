/*
 * Snapshot status bits, each double the one before: Base 1, Incremental 2, Orphaned 4, Deleted 8,
 * Synthetic 16.
 */
namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
	using System;

	[Flags]
	public enum ImplementationDependentVolumeSnapshotStatus
	{
		None = 0x0000,

		Base = 0x0001,
		Incremental = Base << 1,
		Orphaned = Incremental << 1,
		Deleted = Orphaned << 1,
		Synthetic = Deleted << 1
	}
}
