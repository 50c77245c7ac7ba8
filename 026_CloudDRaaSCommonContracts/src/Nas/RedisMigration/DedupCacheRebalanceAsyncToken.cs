using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Nas.RedisMigration
{
    /// <summary>
    /// Identifies a dedupe cache rebalance started on the storage service.
    /// </summary>
    [DataContract]
    public class DedupCacheRebalanceAsyncToken
    {
    }
}
