using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the change of replication schedule on replication core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Repository, EnabledByDefault = true)]
    public class ScheduledReplicationChangedEvent : EventBase<ReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Audit event at repository scope; the log entry records that the schedule changed,
            // not its new values.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ScheduledReplicationChangedEvent;
            }
        }
    }
}
