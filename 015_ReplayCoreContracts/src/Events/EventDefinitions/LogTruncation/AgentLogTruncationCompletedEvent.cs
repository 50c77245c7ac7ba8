namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when log truncation has been successfully completed
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = false)]
    public class AgentLogTruncationCompletedEvent : EventBase<AgentLogTruncationDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is disabled by default, so routine successful truncations are not reported unless
            // someone enables them.
            get { return WindowsEventLogId.AgentLogTruncationCompletedEvent; }
        }
    }
}
