/*
 * Data contract that pairs a remote core descriptor with an add-agents demand, so both are
 * serialized together as one message.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication.Pairing;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "addAgentsVerificationByDemand")]
    public class AddAgentsVerificationByDemand
    {
        [DataMember(Name = "descriptor")]
        public RemoteCoreDescriptor Descriptor { get; set; }

        [DataMember(Name = "addAgentsDemand")]
        public AddAgentsDemand AddAgentsDemand { get; set; }
    }
}
