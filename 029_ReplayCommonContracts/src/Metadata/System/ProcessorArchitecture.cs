using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.System
{
	/// <summary>
	/// Specifies computer processor architectures.
	/// </summary>
	public enum ProcessorArchitecture
	{
		/// <summary>
		/// Unknown processor architecture.
		/// </summary>
		Unknown,

		/// <summary>
		/// Intel processor architecture x86 (32-bit).
		/// </summary>
		[Display(ResourceType = typeof(EnumLocalization), Name = "I386")]
		i386,

		/// <summary>
		/// Intel and AMD processor architecture x64 (64-bit).
		/// </summary>
		[Display(ResourceType = typeof(EnumLocalization), Name = "AMD64")]
		amd64,
	}
}
