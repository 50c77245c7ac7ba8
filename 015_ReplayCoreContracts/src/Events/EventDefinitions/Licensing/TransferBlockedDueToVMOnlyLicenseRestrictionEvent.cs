namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked because of foreign VM volume was detected and it is restricted by license type
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedDueToVMOnlyLicenseRestrictionEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is an Error-level event for a license type restriction on VM volumes. It
            // carries the blocked transfer details.
            get { return WindowsEventLogId.TransferBlockedDueToVMOnlyLicenseRestrictionEvent; }
        }
    }
}
