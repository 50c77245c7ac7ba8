using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents a detailed information about events occurring during the replication in the Outgoing direction
    /// </summary>
    [DataContract(Name = "outgoingAgentReplicationEventDetails", Namespace = Namespaces.ServiceNs)]
    public class OutgoingAgentReplicationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Initializes new instance of <see cref="OutgoingAgentReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="remoteSlaveCoreId">Core id</param>
        public OutgoingAgentReplicationEventDetailsInfo(Guid remoteSlaveCoreId)
        {
            // The id is stored as the remote slave core, so this record fits only the outgoing
            // direction; incoming events use the master id instead.
            RemoteSlaveCoreId = remoteSlaveCoreId;
        }
    }
}
