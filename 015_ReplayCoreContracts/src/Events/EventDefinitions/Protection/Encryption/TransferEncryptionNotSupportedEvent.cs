/*
 * Declares a warning-level, agent-scoped event that is enabled by default. Its details are
 * TransferEncryptionNotSupportedDetailsInfo, and its Windows event log id is the fixed member of
 * the same name.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Encryption
{
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferEncryptionNotSupportedEvent : EventBase<TransferEncryptionNotSupportedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferEncryptionNotSupportedEvent; }
        }
    }
}
