namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    /// <summary>
    /// Fires when blockmode is shutting down and transfer was ignored because completed transfer with same number 
    /// or received - with later number exist.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine)]
    public class TransferWasIgnoredRelevantTransferIsExistEvent : EventBase<TransferWasIgnoredRelevantTransferIsExistEventDetailInfo>
    {
        /// <summary>
        /// Uses its own detail type so the ignored transfer and the existing one can be reported
        /// together.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferWasIgnoredRelevantTransferIsExistEvent; }
        }
    }
}
