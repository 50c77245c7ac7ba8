/*
 * Cached core metadata: read the full or summary copy, or replace it through
 * UpdateCoreMetadataCache.
 */
namespace Replay.Common.Contracts.Metadata
{
    public interface IMetadataCacheServiceAdapter
    {
        CoreMetadata GetCached();
        CoreSummaryMetadata GetCachedSummary();
        void UpdateCoreMetadataCache(CoreMetadata metadata);
    }
}
