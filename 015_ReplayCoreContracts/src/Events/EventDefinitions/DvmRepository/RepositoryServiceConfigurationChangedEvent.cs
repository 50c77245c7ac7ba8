using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
    /// <summary>
    /// Provides the event that represents a changing of repository service configuration event
    /// </summary>
    [EventAttribute(EventLevel.Audit, EventScope.Core, EnabledByDefault = true)]
    public class RepositoryServiceConfigurationChangedEvent : EventBase<EventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override Events.WindowsEventLogId WindowsEventId
        {
            // The returned id ties this audit event, enabled by default at core scope, to its own
            // entry in the Windows event log; pointing it at another entry would mix two events
            // there.
            get
            {
                // The enum member shares the class name, so a rename of either should keep the two
                // in step.
                return Events.WindowsEventLogId.RepositoryServiceConfigurationChangedEvent;
            }
        }
    }
}
