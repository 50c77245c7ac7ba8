/*
 * Oracle check outcome bits 2, 4, 8 and 16; no member uses value 1.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Components.Oracle
{
	using System;

	[Flags]
	public enum OracleCheckFlags
	{
		None = 0,

		IntegrityCheckPassed = 1 << 1,
		IntegrityCheckFailed = 1 << 2,

		RmanCheckPassed = 1 << 3,
		RmanCheckFailed = 1 << 4
	}
}
