/*
 * Mutable progress record for resizing a dedupe cache, made of entry counters and the current
 * stage.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	public class NasResizeBuiltInDedupeCacheProgress
	{
		public NasResizeBuiltInDedupeCacheProgress()
		{
		}

		public ulong TotalEntries { get; set; }
		public ulong ProcessedEntries { get; set; }
		public ulong AllocatedEntries { get; set; }
		public ulong MovedEntries { get; set; }
		public NasResizeBuiltInDedupeCacheProgressStage Stage { get; set; }
	}
}
