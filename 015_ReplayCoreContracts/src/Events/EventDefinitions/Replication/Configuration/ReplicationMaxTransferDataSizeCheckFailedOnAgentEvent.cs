using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of data size limit exceeding the maximum transfer data size.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class ReplicationMaxTransferDataSizeCheckFailedOnAgentEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // A warning rather than an error, so the size check failing is reported without being
            // logged as a failure.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ReplicationMaxTransferDataSizeCheckFailedOnAgentEvent;
            }
        }
    }
}
