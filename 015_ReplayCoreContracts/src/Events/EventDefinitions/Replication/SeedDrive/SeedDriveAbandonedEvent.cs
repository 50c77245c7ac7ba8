using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events.EventDefinitions.Replication.Transfer;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.SeedDrive
{
    /// <summary>
    /// Represents an event that describes process of abandoning seed drive for master core
    /// </summary>
    [Event(EventLevel.Audit, EventScope.Repository, EnabledByDefault = true)]
    public class SeedDriveAbandonedEvent : EventBase<SeedDriveEventDetailsInfo>
    {
        /// <summary>
        /// Returns the windows event id
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Audit event at repository scope, enabled by default, carrying the seed drive id and
            // the related cores string.
            get
            {
                // The member name matches the class name, and a rename should change both.
                return WindowsEventLogId.SeedDriveAbandonedEvent;
            }
        }
    }
}
