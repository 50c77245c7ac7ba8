/*
 * Carries the answer to a pending pairing request: whether it was approved, an optional core id to
 * replace, contact details, comments and the agents still pending.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "pendingReplicationPairingResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PendingReplicationPairingResponse
    {
        [DataMember(Name = "approved")]
        public bool Approved { get; set; }

        /// <summary>
        /// Left unset, this is Guid.Empty, since a Guid cannot be null.
        /// </summary>
        [DataMember(Name = "replaceExistingCoreId")]
        public Guid ReplaceExistingCoreId { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "customerId")]
        public string CustomerId { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "comments")]
        public string Comments { get; set; }

        [DataMember(Name = "pendingAgents")]
        public PendingReplicationAgents PendingAgents { get; set; }

        public PendingReplicationPairingResponse()
        {
            // Starts with an empty pending-agent holder. Unlike the list inside it, the holder
            // itself can be replaced through its public setter.
            PendingAgents = new PendingReplicationAgents();
        }
    }
}
