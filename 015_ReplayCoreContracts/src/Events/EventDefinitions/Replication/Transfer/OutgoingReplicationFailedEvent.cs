using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes fact of failure of replicating agent from local master core to a remote slave core
    /// </summary>
    [Event(EventLevel.Error, EventScope.AgentReplication, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class OutgoingReplicationFailedEvent : EventBase<OutgoingAgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Failures are error-level and enabled by default, unlike the start and finish events,
            // so they are logged without opting in.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.OutgoingReplicationFailedEvent;
            }
        }
    }
}
