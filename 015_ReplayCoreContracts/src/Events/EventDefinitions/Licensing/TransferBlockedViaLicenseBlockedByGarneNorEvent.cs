namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked as license is blocked by management server via license portal due to GarneNor v5 target server
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaLicenseBlockedByGarneNorEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is the same blocking condition as the plain license blocked event, but the
            // GarneNor cause is logged under its own id.
            get { return WindowsEventLogId.TransferBlockedViaLicenseBlockedByGarneNorEvent; }
        }
    }
}
