using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents a detailed information about events occurring during the replication in the Incoming direction
    /// </summary>
    [DataContract(Name = "incomingAgentReplicationEventDetails", Namespace = Namespaces.ServiceNs)]
    public class IncomingAgentReplicationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Initializes new instance of <see cref="IncomingAgentReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="remoteMasterCoreId">Core id</param>
        public IncomingAgentReplicationEventDetailsInfo(Guid remoteMasterCoreId)
        {
            // The remote master core id is kept in a member declared on EventDetailsInfo, since
            // this class declares no DataMember of its own.
            RemoteMasterCoreId = remoteMasterCoreId;
        }
    }
}
