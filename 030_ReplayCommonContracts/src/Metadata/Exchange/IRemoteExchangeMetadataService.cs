using System.Collections.Generic;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// Represents an entry point for the functionality related to MS Exchange server metadata on remote host
    /// </summary>
    public interface IRemoteExchangeMetadataService
    {
        /// <summary>
        /// The guest addresses are passed along with the host name for the full read; the summary
        /// reads take only the host.
        /// </summary>
        ExchangeMetadata GetExchangeMetadata(string host, IEnumerable<string> guestAddresses, MetadataCredentials metadataCredentials);

        Task<ExchangeMetadata> GetExchangeMetadataAsync(string host, IEnumerable<string> guestAddresses, MetadataCredentials metadataCredentials);

        ExchangeMetadata GetExchangeSummaryMetadata(string host, MetadataCredentials metadataCredentials);

        Task<ExchangeMetadata> GetExchangeSummaryMetadataAsync(string host, MetadataCredentials metadataCredentials);
    }
}
