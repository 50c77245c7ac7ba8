/*
 * Carries the hit and miss counts that a read cache reports.
 */
namespace Cloud.DRaaS.Common.StorageService.Common.Cache
{
    public class CacheUsageStatisticInfo
    {
        public long Hits { get; set; }

        public long Misses { get; set; }
    }
}
