using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of replication limit changing on replication core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class ReplicationLimitedOnCoreEvent : EventBase<ReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Unlike the other core-level configuration events, this one is raised as a warning.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationLimitedOnCoreEvent;
            }
        }
    }
}
