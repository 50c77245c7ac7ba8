using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes fact of failure of replicating agent from a remote master core to a local slave core
    /// </summary>
    [Event(EventLevel.Error, EventScope.RepositoryAgentCache, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class IncomingReplicationFailedEvent : EventBase<IncomingAgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Error-level and enabled by default, so incoming failures are logged without opting
            // in.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.IncomingReplicationFailedEvent;
            }
        }
    }
}
