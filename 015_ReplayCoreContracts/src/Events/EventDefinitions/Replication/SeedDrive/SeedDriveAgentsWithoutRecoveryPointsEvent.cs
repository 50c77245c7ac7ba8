using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.SeedDrive
{
    /// <summary>
    /// Represents an event that describes fact of no recovery points creation by seeding process
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Repository, EnabledByDefault = true)]
    public class SeedDriveAgentsWithoutRecoveryPointsEvent : EventBase<SeedDriveNoRecoveryPointAgentsEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Its details hold only the agents string, with no seed drive id.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.SeedDriveAgentsWithoutRecoveryPointsEvent;
            }
        }
    }
}
