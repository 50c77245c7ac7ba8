using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes fact of finishing of replicating agent from a remote master core to a local slave core
    /// </summary>
    [Event(EventLevel.Audit, EventScope.RepositoryAgentCache, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class IncomingReplicationFinishedEvent : EventBase<IncomingAgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Off by default; its parent type is BackgroundJobCompletedEvent.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.IncomingReplicationFinishedEvent;
            }
        }
    }
}
