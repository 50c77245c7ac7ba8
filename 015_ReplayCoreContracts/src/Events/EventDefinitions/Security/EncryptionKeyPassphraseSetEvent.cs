using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Security
{
    /// <summary>
    /// Event is generated when a passphrase is set to an encryption key.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class EncryptionKeyPassphraseSetEvent : EventBase<SecurityEventsDetailsInfo>
    {
        /// <summary>
        /// Repository scoped, unlike key creation, which is core scoped.
        /// </summary>
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.EncryptionKeyPassphraseSetEvent;
    }
}
