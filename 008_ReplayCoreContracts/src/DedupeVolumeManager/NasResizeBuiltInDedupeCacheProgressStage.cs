/*
 * Stages of resizing the built-in dedupe cache, each with a localized display name from
 * CoreContractsEnumLocalization. Members are numbered 0 to 5 in listing order, with None first and
 * Done last.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	public enum NasResizeBuiltInDedupeCacheProgressStage
	{
		/// <summary>
		/// None is 0, so a value that was never assigned reads as None.
		/// </summary>
		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_None", ResourceType = typeof(CoreContractsEnumLocalization))]
		None,

		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_PreparingTempFile", ResourceType = typeof(CoreContractsEnumLocalization))]
		PreparingTempFile,

		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_MovingCache", ResourceType = typeof(CoreContractsEnumLocalization))]
		MovingCache,

		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_BuildingCacheMetadata", ResourceType = typeof(CoreContractsEnumLocalization))]
		BuildingCacheMetadata,

		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_LoadingResizedCache", ResourceType = typeof(CoreContractsEnumLocalization))]
		LoadingResizedCache,

		/// <summary>
		/// Done is 5, the highest value.
		/// </summary>
		[Display(Name = "NasResizeBuiltInDedupeCacheProgressStage_Done", ResourceType = typeof(CoreContractsEnumLocalization))]
		Done
	}
}
