using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents an event that describes the fact of denying of adding an agent to a remote slave core.
    /// This event is recorded on master core.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class AddingAgentToRemoteSlaveCoreDeniedEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Denied, ignored and failed adds share their details type; their levels differ
            // (warning, warning, error), and the id tells them apart.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.AddingAgentToRemoteSlaveCoreDeniedEvent;
            }
        }
    }
}
