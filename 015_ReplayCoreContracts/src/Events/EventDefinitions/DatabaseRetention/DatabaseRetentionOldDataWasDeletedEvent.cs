/*
 * Warning-level core event, enabled by default, with no parent type, whose details carry the
 * OlderThen cutoff date of the retention deletion.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.DatabaseRetention
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class DatabaseRetentionOldDataWasDeletedEvent : EventBase<DatabaseRetentionDataWasDeletedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DatabaseRetentionOldDataWasDeletedEvent;
    }
}
