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

		/// <summary>
		/// No check recorded for the repository itself, so the core-wide setting applies.
		/// </summary>
		UseGlobalCoreConfiguration = None,

		IntegrityCheckedAfterUpgrade = 0x0001
	}
}
