using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of deleting of an agent from replication on a remote slave core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class DeleteAgentFromRemoteSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Keep this id distinct from the master-side deletion id.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.DeleteAgentFromRemoteSlaveCoreEvent;
            }
        }
    }
}
