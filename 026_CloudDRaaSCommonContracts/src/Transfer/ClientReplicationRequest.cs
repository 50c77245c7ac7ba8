/*
 * Data contract carrying a core Guid, an agent Guid and a replication id held as a plain string.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class ClientReplicationRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public Guid AgentId { get; set; }

        [DataMember]
        public string ReplicationId { get; set; }
    }
}
