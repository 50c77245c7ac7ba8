namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked due to expired grace period
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaGraceExpiredEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is Warning level and shares BlockedTransferEventDetailsInfo, so GracePeriod is
            // available to describe the period that expired.
            get { return WindowsEventLogId.TransferBlockedViaGraceExpiredEvent; }
        }
    }
}
