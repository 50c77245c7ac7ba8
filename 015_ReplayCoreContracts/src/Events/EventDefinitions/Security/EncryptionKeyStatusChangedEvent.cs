/*
 * Warning-level repository-scoped event, enabled by default, whose SecurityEventsDetailsInfo can
 * carry the localized key status and the change reason.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Security
{
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class EncryptionKeyStatusChangedEvent : EventBase<SecurityEventsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.EncryptionKeyStatusChangedEvent;
    }
}
