using Replay.Common.Contracts.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Replay.Common.Contracts.Repositories
{
	///	<summary>
	/// Repository type. Determines which Export module can use this repository to export data to.
	///	</summary>
	[Flags]
	public enum RepositoryType
	{
		/// <summary>
		/// Zero means no bits are set, so HasFlag(Unknown) is true for every value. Test for
		/// Unknown with equality instead.
		/// </summary>
		[Display(Name = "RepositoryType_Unknown", ResourceType = typeof(EnumLocalization))]
		Unknown = 0,

		/// <summary>
		/// Directory with Virtual Machines (regular "folder" storage).
		/// </summary>
		[Display(Name = "RepositoryType_Dvm", ResourceType = typeof(EnumLocalization))]
		Dvm = 1 << 0,

		/// <summary>
		/// On demand VM.
		/// </summary>
		[Display(Name = "RepositoryType_O3E", ResourceType = typeof(EnumLocalization))]
		O3E = 1 << 1,

		/// <summary>
		/// Archive repository.
		/// </summary>
		[Display(Name = "RepositoryType_Archive", ResourceType = typeof(EnumLocalization))]
		Archive = 1 << 2,

		/// <summary>
		/// Repository in Azure.
		/// </summary>
		[Display(Name = "RepositoryType_Cloud", ResourceType = typeof(EnumLocalization))]
		Cloud = 1 << 3,

		/// <summary>
		/// On demand VM phantom.
		/// </summary>
		[Display(Name = "RepositoryType_O3EPhantom", ResourceType = typeof(EnumLocalization))]
		O3EPhantom = 1 << 4,

		/// <summary>
		/// Repository on NAS.
		/// </summary>
		[Display(Name = "RepositoryType_Nas", ResourceType = typeof(EnumLocalization))]
		Nas = 1 << 5
	}
}
