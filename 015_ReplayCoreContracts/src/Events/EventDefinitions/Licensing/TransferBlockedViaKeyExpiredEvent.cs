namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked due to expired license key
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaKeyExpiredEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is a Warning, while the invalid key case below is raised as an Error.
            get { return WindowsEventLogId.TransferBlockedViaKeyExpiredEvent; }
        }
    }
}
