using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of assigning of replication core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class ReplicationEnabledOnAgentEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Agent-scope events use AgentReplicationEventDetailsInfo; which constructor the
            // raiser used decides whether ids or a name are filled in.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationEnabledOnAgentEvent;
            }
        }
    }
}
