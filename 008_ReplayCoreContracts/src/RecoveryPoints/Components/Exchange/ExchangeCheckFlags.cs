/*
 * Exchange check outcome bits. No member uses value 1: MountFailed is 2, and the bits rise to
 * ChecksumCheckFailed at 512.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	using System;

	[Flags]
	public enum ExchangeCheckFlags
	{
		None = 0,

		MountFailed = 1 << 1,

		MountCheckEnabled = 1 << 2,
		MountCheckAttempted = 1 << 3,
		MountCheckPassed = 1 << 4,
		MountCheckFailed = 1 << 5,

		ChecksumCheckEnabled = 1 << 6,
		ChecksumCheckAttempted = 1 << 7,
		ChecksumCheckPassed = 1 << 8,
		ChecksumCheckFailed = 1 << 9
	}
}
