using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of failure of adding an agent to a remote slave core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class AddingAgentToRemoteSlaveCoreFailedEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The only add-related event raised at error level.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.AddingAgentToRemoteSlaveCoreFailedEvent;
            }
        }
    }
}
