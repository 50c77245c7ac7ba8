using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes fact of failure of replicating agent to a remote slave core by force
    /// </summary>
    [Event(EventLevel.Error, EventScope.AgentReplication, EnabledByDefault = true)]
    public class ForceAgentReplicationToRemoteSlaveCoreFailedEvent : EventBase<OutgoingAgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Has no parent job event, yet reuses the outgoing details, so only the remote slave
            // core id is set.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ForceAgentReplicationToRemoteSlaveCoreFailedEvent;
            }
        }
    }
}
