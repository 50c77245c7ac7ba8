/*
 * Write caching policies with localized names. Numbering starts at 2, so On is 2, Off is 3 and
 * Sync is 4, and 0 has no member.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	public enum WriteCachingPolicy
	{
		[Display(Name = "WriteCachingPolicy_On", ResourceType = typeof(CoreContractsEnumLocalization))]
		On = 2,

		[Display(Name = "WriteCachingPolicy_Off", ResourceType = typeof(CoreContractsEnumLocalization))]
		Off,

		[Display(Name = "WriteCachingPolicy_Sync", ResourceType = typeof(CoreContractsEnumLocalization))]
		Sync
	}
}
