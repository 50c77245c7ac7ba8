/*
 * Serializable collection of core summaries, each of which carries its own list of agent
 * summaries.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "replicationCoreSummaryInfoCollection")]
    public class ReplicationCoreSummaryInfoCollection : Collection<ReplicationCoreSummaryInfo>
    {
        public ReplicationCoreSummaryInfoCollection()
        {
        }
    }
}
