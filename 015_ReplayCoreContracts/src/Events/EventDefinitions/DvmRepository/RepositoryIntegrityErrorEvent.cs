using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
       /// <summary>
    /// Provides the event that represents a repository integrity error
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
    public class RepositoryIntegrityErrorEvent : EventBase<RepositoryIntegrityErrorEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override Events.WindowsEventLogId WindowsEventId
        {
            // This error-level event carries RepositoryIntegrityErrorEventDetailsInfo rather than
            // the plain details record, so its log entry needs its own id.
            get
            {
                // Each event class returns a distinct member; reusing one would make the two
                // events look the same in the log.
                return Events.WindowsEventLogId.RepositoryIntegrityErrorEvent;
            }
        }
    }
}
