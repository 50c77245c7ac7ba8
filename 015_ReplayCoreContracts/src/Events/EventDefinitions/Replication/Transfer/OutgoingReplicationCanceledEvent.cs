using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes process of cancelling the replicating agent from local master core to a remote slave core
    /// </summary>
    [Event(EventLevel.Warning, EventScope.AgentReplication, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class OutgoingReplicationCanceledEvent : EventBase<OutgoingAgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Cancellation is a warning, enabled by default, with BackgroundJobCanceledEvent as
            // its parent.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.OutgoingReplicationCanceledEvent;
            }
        }
    }
}
