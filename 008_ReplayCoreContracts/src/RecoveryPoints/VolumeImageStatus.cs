/*
 * Volume image status bits that double from Base at 1 to Synthetic at 16.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;

	[Flags]
	public enum VolumeImageStatus
	{
		None = 0,

		Base = 1,
		Incremental = Base << 1,
		Orphaned = Incremental << 1,
		Deleted = Orphaned << 1,
		Synthetic = Deleted << 1
	}
}
