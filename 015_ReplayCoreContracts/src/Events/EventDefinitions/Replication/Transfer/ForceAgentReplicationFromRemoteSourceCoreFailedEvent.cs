using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer
{
    /// <summary>
    /// Represents an event that describes fact of failure of replicating agent from a remote source core by force
    /// </summary>
    [Event(EventLevel.Error, EventScope.AgentRepositoryCache, EnabledByDefault = true)]
    public class ForceAgentReplicationFromRemoteSourceCoreFailedEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Has no parent job event and uses AgentReplicationEventDetailsInfo with the
            // AgentRepositoryCache scope, unlike the incoming transfer events.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.ForceAgentReplicationFromRemoteSourceCoreFailedEvent;
            }
        }
    }
}
