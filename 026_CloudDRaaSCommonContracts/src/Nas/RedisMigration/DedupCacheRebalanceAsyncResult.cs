using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Nas.RedisMigration
{
    /// <summary>
    /// Outcome of a dedupe cache rebalance.
    /// </summary>
    [DataContract]
    public class DedupCacheRebalanceAsyncResult
    {
    }
}
