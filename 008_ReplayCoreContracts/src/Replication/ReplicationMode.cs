/*
 * Replication mode bits; only AllAfterLastReplicated (16) is not marked Obsolete.
 */
namespace Replay.Core.Contracts.Replication
{
	using System;

	[Flags]
	public enum ReplicationMode
	{
		[Obsolete]
		Default = 0,

		[Obsolete]
		CoordinateReplication = 1 << 2,

		[Obsolete]
		SynchronizeData = 1 << 3,

		AllAfterLastReplicated = 1 << 4
	}
}
