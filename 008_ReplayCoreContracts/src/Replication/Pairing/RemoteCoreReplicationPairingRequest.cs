/*
 * Bundles a remote core's descriptor with a pairing request. As its contract names no namespace,
 * the serializer's default namespace applies.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "remoteCoreReplicationPairingRequest")]
    public class RemoteCoreReplicationPairingRequest
    {
        [DataMember(Name = "descriptor")]
        public RemoteCoreDescriptor Descriptor { get; set; }

        [DataMember(Name = "pairingRequest")]
        public ReplicationPairingRequest PairingRequest { get; set; }        
    }
}
