using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.SeedDrive
{
    /// <summary>
    /// Represents an event that describes process of seeding agents that was deleted from replication
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Repository, EnabledByDefault = true)]
    public class SeedDriveAgentIsNotReplicatedEvent : EventBase<EventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Carries only the plain details record, so it holds no agent or seed drive ids of its
            // own.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.SeedDriveAgentIsNotReplicatedEvent;
            }
        }
    }
}
