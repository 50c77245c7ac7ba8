/*
 * Holds the details for TransferEncryptionNotSupportedEvent. The agent's display name is
 * serialized as agentDisplayName, and the given agent id becomes the single element of the
 * inherited AgentIds collection.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Encryption
{
    [DataContract(Name = "transferEncryptionEventDetails", Namespace = Namespaces.DataContracts)]
    public class TransferEncryptionNotSupportedDetailsInfo : EventDetailsInfo
    {
        public TransferEncryptionNotSupportedDetailsInfo(string agentDisplayName, Guid agentId)
        {
            AgentDisplayName = agentDisplayName;
            AgentIds = new Core.Contracts.Agents.AgentIdsCollection { agentId };
        }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }
    }
}
