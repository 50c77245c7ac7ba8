namespace Replay.Common.Contracts.Virtualization.HyperV
{
	/// <summary>
	/// Microsoft Hyper-V supported version.
	/// </summary>
	public enum HyperVVersion
	{
		/// <summary>
		/// Unknown version.
		/// </summary>
		Unknown,

		/// <summary>
		/// Version 1 (old).
		/// </summary>
		Version1,

		/// <summary>
		/// Version 2.
		/// </summary>
		Version2,

		/// <summary>
		/// Version 3 (new).
		/// </summary>
		Version3,

		/// <summary>
		/// Version 4.
		/// </summary>
		Version4
	}
}
