namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked due to invalid license key
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedViaKeyInvalidEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is raised at Error level, which sets it apart from the expired key and expired
            // trial warnings.
            get { return WindowsEventLogId.TransferBlockedViaKeyInvalidEvent; }
        }
    }
}
