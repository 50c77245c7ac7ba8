using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
     /// <summary>
    /// Provides the event that represents a start of repository optimization job
    /// </summary>
    [EventAttribute(EventLevel.Audit, EventScope.Core, EnabledByDefault = true)]

        public class RepositoryOptimizationStartedEvent : EventBase<RepositoryOptimizationJobEventDetailsInfo>
        {
            /// <summary>
            /// Returns the windows event id
            /// </summary>
            public override Events.WindowsEventLogId WindowsEventId
            {
                // The started, succeeded, canceled and failed optimization events all carry
                // RepositoryOptimizationJobEventDetailsInfo, so only this id tells them apart in
                // the log.
                get
                {
                    // Keep this member distinct from the other three optimization outcomes.
                    return Events.WindowsEventLogId.RepositoryOptimizationStartedEvent;
                }
            }
    }
}
