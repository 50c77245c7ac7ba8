using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.BootCdBuilder
{
	/// <summary>
	/// Windows PE type
	/// </summary>
	public enum WindowsPeType
	{
		/// <summary>
		/// Unknown Windows PE type
		/// </summary>
		[Display(Name = "WindowsPeType_Unknown", ResourceType = typeof(CoreContractsEnumLocalization))]
		Unknown = -1,

		/// <summary>
		/// Windows 8.1 x64 type
		/// </summary>
		[Display(Name = "WindowsPeType_Win8X64", ResourceType = typeof(CoreContractsEnumLocalization))]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need to mark obsolete for backwards compatibility.")]
		[SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Need to keep obsolete enum member for backwards compatibility.")]
		[System.Obsolete("Do not support WinPE 8 anymore. Need to keep value for backward compatibility")]
		Win8X64 = 0,

		/// <summary>
		/// Windows 10 x64 type
		/// </summary>
		[Display(Name = "WindowsPeType_Win10X64", ResourceType = typeof(CoreContractsEnumLocalization))]
		Win10X64 = 1,
	}
}
