using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of unassigning of replication core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class ReplicationDisabledOnAgentEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Audit event at agent scope, enabled by default, the counterpart of the enabled
            // event.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationDisabledOnAgentEvent;
            }
        }
    }
}
