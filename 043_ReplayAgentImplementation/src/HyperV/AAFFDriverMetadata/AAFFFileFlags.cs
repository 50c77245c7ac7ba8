/*
 * Bits for a protected file's state that can be combined, for example Paused | Dirty equals 3.
 */
using System;

namespace Replay.Agent.Implementation.HyperV.AAFFDriverMetadata
{
	[Flags]
	public enum AAFFFileFlags
	{
		None = 0,
		Paused = 1,
		Dirty = 2,
		UseSmallBitmap = 4
	}
}
