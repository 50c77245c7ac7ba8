/*
 * Serializable collection of agent replication summaries, used as the Agents list of
 * ReplicationCoreSummaryInfo.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "remoteCoreAgentInfoSummaryCollection")]
    public class RemoteCoreAgentInfoSummaryCollection : Collection<RemoteCoreAgentInfoSummary>
    {
        public RemoteCoreAgentInfoSummaryCollection()
        {
        }
    }
}
