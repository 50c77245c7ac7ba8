namespace Replay.Common.Contracts.Metadata.System
{
	///	<summary>
	///	Package Manager type that is used in system.
	///	</summary>
	public enum PackageManagerType
	{
		/// <summary>
		/// Unknown type.
		/// </summary>
		Unknown,

		/// <summary>
		/// Red Hat RPM package manager.
		/// </summary>
		Rpm,

		/// <summary>
		/// DEB package manager for Debian based OS.
		/// </summary>
		Deb
	}
}
