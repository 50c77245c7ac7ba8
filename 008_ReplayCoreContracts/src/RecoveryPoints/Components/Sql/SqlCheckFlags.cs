/*
 * SQL check bits from 1 to 16: MountFailed, then the enabled, attempted, passed and failed
 * attachability bits.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
	using System;

	[Flags]
	public enum SqlCheckFlags
	{
		None = 0,

		MountFailed = 1 << 0,

		AttachabilityCheckEnabled = 1 << 1,
		AttachabilityCheckAttempted = 1 << 2,
		AttachabilityCheckPassed = 1 << 3,
		AttachabilityCheckFailed = 1 << 4
	}
}
