using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of disabling of the replication on replication core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Repository, EnabledByDefault = true)]
    public class ReplicationDisabledOnCoreEvent : EventBase<ReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Disabling is an audit event, while limiting is a warning.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationDisabledOnCoreEvent;
            }
        }
    }
}
