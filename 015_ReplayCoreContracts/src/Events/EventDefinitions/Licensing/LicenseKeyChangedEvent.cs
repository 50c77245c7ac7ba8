namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when the application's license key has been changed
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = false)]
    public class LicenseKeyChangedEvent : EventBase<EventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It carries plain EventDetailsInfo with no extra fields and is disabled by default.
            get { return WindowsEventLogId.LicenseKeyChangedEvent; }
        }
    }
}
