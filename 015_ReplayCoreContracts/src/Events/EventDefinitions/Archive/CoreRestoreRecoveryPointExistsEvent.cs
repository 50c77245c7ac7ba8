using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when a recovery point being restored already exists
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class CoreRestoreRecoveryPointExistsEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // There is no parent event type here, so this warning stands alone and is not grouped
            // under any background job event.
            get { return WindowsEventLogId.CoreRestoreRecoveryPointExistsEvent; }
        }
    }
}
