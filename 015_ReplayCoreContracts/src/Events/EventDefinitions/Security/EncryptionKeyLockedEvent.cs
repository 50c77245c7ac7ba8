using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Security
{
    /// <summary>
    /// Event is generated when an encryption key is locked
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class EncryptionKeyLockedEvent : EventBase<SecurityEventsDetailsInfo>
    {
        /// <summary>
        /// Shares its details type with the other key events; status fields may be null.
        /// </summary>
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.EncryptionKeyLockedEvent;
    }
}
