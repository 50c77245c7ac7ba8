/*
 * Wraps the list of agents awaiting pairing approval. The list is created in the constructor and,
 * having a private setter, can only be filled in place, not replaced.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "pendingReplicationAgents", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PendingReplicationAgents
    {
        [DataMember(Name = "agents")]
        public ReplicatedAgentByDemandCollection Agents { get; private set; }

        public PendingReplicationAgents()
        {
            this.Agents = new ReplicatedAgentByDemandCollection();
        }
    }
}
