/*
 * Bundles a remote core's descriptor with a pairing demand. Its contract names no namespace, so
 * the serializer's default namespace applies.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "remoteCoreReplicationPairingDemand")]    
    public class RemoteCoreReplicationPairingDemand
    {
        [DataMember(Name = "descriptor")]
        public RemoteCoreDescriptor Descriptor { get; set; }

        [DataMember(Name = "pairingDemand")]
        public ReplicationPairingDemand PairingDemand { get; set; }
    }
}
