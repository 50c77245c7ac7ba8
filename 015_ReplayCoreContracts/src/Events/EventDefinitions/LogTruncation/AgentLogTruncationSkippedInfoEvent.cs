namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when log truncation is skipped just because there is no log to truncate
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationSkippedInfoEvent : EventBase<AgentLogTruncationSkippedDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is Informational because having no log to truncate is expected. It uses the
            // skipped details, so Reason is filled in.
            get { return WindowsEventLogId.AgentLogTruncationSkippedInfoEvent; }
        }
    }
}
