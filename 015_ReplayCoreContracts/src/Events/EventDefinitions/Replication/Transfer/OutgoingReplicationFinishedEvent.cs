using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes process of finishing of replicating process the agent from local master core to a remote slave core
    /// </summary>
    [Event(EventLevel.Audit, EventScope.AgentReplication, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class OutgoingReplicationFinishedEvent : EventBase<OutgoingAgentReplicationEventDetailsInfo>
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
                return WindowsEventLogId.OutgoingReplicationFinishedEvent;
            }
        }
    }
}
