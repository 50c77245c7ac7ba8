using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
      /// <summary>
    /// Provides the event that represents a cancellation of repository optimization job
    /// </summary>
    [EventAttribute(EventLevel.Audit, EventScope.Core, EnabledByDefault = true)]
        public class RepositoryOptimizationCanceledEvent : EventBase<RepositoryOptimizationJobEventDetailsInfo>
        {
            /// <summary>
            /// Returns the windows event id
            /// </summary>
            public override Events.WindowsEventLogId WindowsEventId
            {
                // Canceling is logged at audit level, not warning, so only this id separates it
                // from a successful run.
                get
                {
                    // Keep this id distinct from the succeeded and failed optimization ids.
                    return Events.WindowsEventLogId.RepositoryOptimizationCanceledEvent;
                }
            }
        }
}
