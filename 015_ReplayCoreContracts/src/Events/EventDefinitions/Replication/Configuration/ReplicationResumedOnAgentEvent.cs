using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of resuming of replication for an agent.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class ReplicationResumedOnAgentEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Pairs with the paused-on-agent event; it carries the same details type.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationResumedOnAgentEvent;
            }
        }
    }
}
