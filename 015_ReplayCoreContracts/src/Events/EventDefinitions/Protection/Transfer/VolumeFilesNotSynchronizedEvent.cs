namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    /// <summary>
    /// Broadcasts when check after transfer detects that system volume on client wasn't transferred to server.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine)]
    public class VolumeFilesNotSynchronizedEvent : EventBase<TransferEventDetailsInfoExtended>
    {
        /// <summary>
        /// Carries the extended transfer details rather than the plain ones used by the queue
        /// event.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VolumeFilesNotSynchronizedEvent; }
        }
    }
}
