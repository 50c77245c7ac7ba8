/*
 * Warning-level core-scoped event, enabled by default, using SecurityEventsDetailsInfo; the other
 * encryption key events use repository scope.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Security
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class EncryptionKeyCreatedEvent : EventBase<SecurityEventsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.EncryptionKeyCreatedEvent;
    }
}
