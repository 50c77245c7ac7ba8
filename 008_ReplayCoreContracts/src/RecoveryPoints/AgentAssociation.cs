/*
 * Pairs an agent's Guid with its display name; Order 1 and 2 put the id before the name on the
 * wire.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    [DataContract(Name = "agentAssociation", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentAssociation
    {
        [DataMember(Name = "agentId", Order = 1)]
        public Guid AgentId { get; set; }

        [DataMember(Name = "agentDisplayname", Order = 2)]
        public string AgentDisplayName { set; get; }
    }
}
