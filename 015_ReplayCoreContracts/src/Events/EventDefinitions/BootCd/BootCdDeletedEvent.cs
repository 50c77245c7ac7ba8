/*
 * Warning-level core event, enabled by default, with no parent event type, carrying the boot CD
 * file path as details.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class BootCdDeletedEvent : EventBase<BootCdEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BootCdDeletedEvent;
    }
}
