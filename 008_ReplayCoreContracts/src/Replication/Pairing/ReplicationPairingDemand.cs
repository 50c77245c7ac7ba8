/*
 * Pairing demand that adds, to the shared pairing data, the id of an existing core to replace; it
 * is Guid.Empty when unset.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "replicationPairingDemand", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplicationPairingDemand : ReplicationPairing
    {
        [DataMember(Name = "replaceExistingCoreId")]
        public Guid ReplaceExistingCoreId { get; set; }
    }
}
