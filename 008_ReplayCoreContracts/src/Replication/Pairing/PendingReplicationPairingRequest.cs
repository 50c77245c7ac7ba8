/*
 * Stores one pairing request awaiting a decision: its id, the agents it asks to add and the
 * pairing request itself, plus a collection type for holding many of them.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "pendingReplicationPairingRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PendingReplicationPairingRequest
    {
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "agentsRequest")]
        public AddAgentsRequest AgentsRequest { get; private set; }

        [DataMember(Name = "request")]
        public ReplicationPairingRequest Request { get; set; }

        public PendingReplicationPairingRequest()
        {
            // AgentsRequest has a private setter, so it is created here and filled in place.
            // Request gets no default and stays null until assigned.
            AgentsRequest = new AddAgentsRequest();
        }

    }

    [CollectionDataContract(Name = "pendingReplicationPairingRequests", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PendingReplicationPairingRequestCollection : Collection<PendingReplicationPairingRequest> { }
}
