/*
 * Core-scoped warning event, enabled by default, whose details are an AutoUpdateEventDetailsInfo
 * and whose Windows event log id is UpdateFoundEvent.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate;

namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class UpdateFoundEvent : EventBase<AutoUpdateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.UpdateFoundEvent;
    }
}
