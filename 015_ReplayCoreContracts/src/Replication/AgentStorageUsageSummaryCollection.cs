/*
 * Data-contract collection that carries storage usage summaries for several agents.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Name = "agentStorageUsages", Namespace = Constants.ManagementNamespace)]
    public class AgentStorageUsageSummaryCollection : Collection<AgentStorageUsageSummary>
    {
    }
}
