namespace Replay.Core.Contracts.Repositories
{
	using System;

	/// <summary>
	/// Bit flags recording which repository checks have run.
	/// </summary>
	[Flags]
	public enum RepositoryCheckState
	{
		None = 0x0000,

		IntegrityCheckedAfterUpgrade = 0x0001
	}
}
