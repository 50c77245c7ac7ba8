using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of pausing agent replication by remote core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class AgentReplicationPausedByRemoteCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // A pause started by the remote core is kept apart from a local pause by its own id.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.AgentReplicationPausedByRemoteCoreEvent;
            }
        }
    }
}
