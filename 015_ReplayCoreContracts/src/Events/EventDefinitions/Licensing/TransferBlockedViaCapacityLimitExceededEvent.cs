namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked due to exceeding of allowed capacity limit
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaCapacityLimitExceededEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The details' CapacityExceededLimitPercent can report by how much the capacity limit
            // was exceeded.
            get { return WindowsEventLogId.TransferBlockedViaCapacityLimitExceededEvent; }
        }
    }
}
