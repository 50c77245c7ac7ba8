using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of assigning of replication core on a remote slave core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Agent, EnabledByDefault = true)]
    public class AddAgentToRemoteSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Adding on the slave side and on the master side use separate ids with the same
            // details type.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.AddAgentToRemoteSlaveCoreEvent;
            }
        }
    }
}
