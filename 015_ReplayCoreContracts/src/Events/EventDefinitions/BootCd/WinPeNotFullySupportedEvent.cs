/*
 * Info-level core event, enabled by default, with no parent type; its details pair a WinPE version
 * with the latest fully supported version.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Info, EventScope.Core, EnabledByDefault = true)]
    public class WinPeNotFullySupportedEvent : EventBase<WinPeNotFullySupportedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.WinPeNotFullySupportedEvent;
    }
}
