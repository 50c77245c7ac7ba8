using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
      /// <summary>
    /// Provides the event that represents an error of repository optimization job
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
        public class RepositoryOptimizationFailedEvent : EventBase<RepositoryOptimizationJobEventDetailsInfo>
        {
            /// <summary>
            /// Returns the windows event id
            /// </summary>
            public override Events.WindowsEventLogId WindowsEventId
            {
                // This is the only optimization outcome raised at error level; its id separates it
                // from the other three job states.
                get
                {
                    // The member name matches the class name, and a rename should change both.
                    return Events.WindowsEventLogId.RepositoryOptimizationFailedEvent;
                }
            }
    }
}
