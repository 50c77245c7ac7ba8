using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
    /// <summary>
    /// Provides an event that represents an information about a repository cache change
    /// </summary>
    [EventAttribute(EventLevel.Audit, EventScope.Core, EnabledByDefault = true)]
        public class RepositoryCacheParametersSetEvent : EventBase<EventDetailsInfo>
        {
            /// <summary>
            /// Returns the windows event id
            /// </summary>
            public override Events.WindowsEventLogId WindowsEventId
            {
                // Carries only the plain details record, so the log entry holds no cache values,
                // only the fact that they were set.
                get
                {
                    // The member name matches the class name, and a rename should change both.
                    return Events.WindowsEventLogId.RepositoryCacheParametersSetEvent;
                }
            }
    }
}
