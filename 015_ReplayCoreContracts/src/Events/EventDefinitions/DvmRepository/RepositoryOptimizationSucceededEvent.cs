using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
      /// <summary>
    /// Provides the event that represents an information about a repository optimization
    /// </summary>
    [EventAttribute(EventLevel.Audit, EventScope.Core, EnabledByDefault = true)]
        public class RepositoryOptimizationSucceededEvent : EventBase<RepositoryOptimizationJobEventDetailsInfo>
        {
            /// <summary>
            /// Returns the windows event id
            /// </summary>
            public override Events.WindowsEventLogId WindowsEventId
            {
                // Shares its details type with the other optimization events; the id alone marks
                // this entry as a success.
                get
                {
                    // The member name matches the class name, and a rename should change both.
                    return Events.WindowsEventLogId.RepositoryOptimizationSucceededEvent;
                }
            }
    }
}
