/*
 * Pairing request that adds an email address and a customer id to the shared certificate and core
 * summary; neither value is checked here.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "replicationPairingRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplicationPairingRequest : ReplicationPairing
    {
        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "customerId")]
        public string CustomerId { get; set; }
    }
}
