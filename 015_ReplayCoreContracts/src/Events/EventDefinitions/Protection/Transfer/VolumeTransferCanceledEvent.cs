namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    /// <summary>
    /// In warning messages there can be two STOP CANCEL buttons STOP and CANCEL
    /// Stop have following action: all in progress transfers must be stopped gracefully
    /// CANCEL have following action: all in progress transfers must be canceled immediately
    /// CANCEL should fire VolumeTransferCanceledEvent.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine, EnabledByDefault = false)]
    public class VolumeTransferCanceledEvent : EventBase<VolumeTransferEventDetailsInfo>
    {
        /// <summary>
        /// The attribute leaves this event off by default, unlike the other transfer events that
        /// rely on the attribute's default.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VolumeTransferCanceledEvent; }
        }
    }
}
