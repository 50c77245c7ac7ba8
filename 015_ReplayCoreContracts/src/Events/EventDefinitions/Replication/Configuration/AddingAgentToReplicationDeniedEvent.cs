using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of denying of adding an agent to replication.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class AddingAgentToReplicationDeniedEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Covers denial of adding an agent to replication as a whole, separate from the
            // slave-core denial.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.AddingAgentToReplicationDeniedEvent;
            }
        }
    }
}
