namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked as license is blocked by management server via license portal 
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaLicenseBlockedEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It reports a license blocked through the license portal. It has its own Windows
            // Event Log id, separate from the GarneNor variant.
            get { return WindowsEventLogId.TransferBlockedViaLicenseBlockedEvent; }
        }
    }
}
