using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of deleting of an agent from replication on a remote master core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class DeleteAgentFromRemoteMasterCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Deletion on the master side has an id separate from deletion on the slave side; keep
            // the two distinct.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.DeleteAgentFromRemoteMasterCoreEvent;
            }
        }
    }
}
