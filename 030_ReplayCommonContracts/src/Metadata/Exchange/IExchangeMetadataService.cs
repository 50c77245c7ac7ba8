/*
 * Contract for collecting Exchange server metadata with supplied credentials. Most queries come as
 * a synchronous method paired with a Task-returning twin named with Async. The full, summary,
 * cluster-summary and cluster reads all return ExchangeMetadata. DetectExchange takes no
 * credentials, and GetDatabaseAvailabilityGroup returns only the availability group.
 */
using System.Threading.Tasks;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// Represents an entry point for the functionality related to MS Exchange server metadata
    /// </summary>
    public interface IExchangeMetadataService
    {
        ExchangeMetadata GetExchangeMetadata(MetadataCredentials metadataCredentials);

        Task<ExchangeMetadata> GetExchangeMetadataAsync(MetadataCredentials metadataCredentials);

        ExchangeMetadata GetExchangeSummaryMetadata(MetadataCredentials metadataCredentials);

        Task<ExchangeMetadata> GetExchangeSummaryMetadataAsync(MetadataCredentials metadataCredentials);

        ExchangeMetadata GetExchangeClusterSummaryMetadata(MetadataCredentials credentials);

        Task<ExchangeMetadata> GetExchangeClusterSummaryMetadataAsync(MetadataCredentials credentials);

        ExchangeMetadata DetectExchange();

        ExchangeDatabaseAvailabilityGroup GetDatabaseAvailabilityGroup(MetadataCredentials metadataCredentials);

        ExchangeMetadata GetExchangeCluster(MetadataCredentials metadataCredentials);

        Task<ExchangeMetadata> GetExchangeClusterAsync(MetadataCredentials metadataCredentials);
    }
}
