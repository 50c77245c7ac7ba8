namespace Replay.Core.Contracts.Events
{
	using System;

	/// <summary>
	/// Bit flags; the shifts give the values 1, 2, 4, 8 and 16.
	/// </summary>
	[Flags]
	public enum EventScope
	{
		None = 0,
		Agent = 1 << 0,
		Repository = 2 << 0,
		Job = 4 << 0,
		RemoteSlaveCore = 8 << 0,
		RemoteMasterCore = 16 << 0
	}
}
