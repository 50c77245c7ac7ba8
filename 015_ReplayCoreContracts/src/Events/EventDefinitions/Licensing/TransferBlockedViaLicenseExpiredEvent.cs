namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked as target system has expired license 
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaLicenseExpiredEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It covers a license that has expired on the target system, as distinct from the key
            // expiry event. Its level is Warning.
            get { return WindowsEventLogId.TransferBlockedViaLicenseExpiredEvent; }
        }
    }
}
