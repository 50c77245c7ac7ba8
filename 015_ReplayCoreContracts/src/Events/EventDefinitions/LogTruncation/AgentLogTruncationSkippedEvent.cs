namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when some log truncation operation was skipped
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = false)]
    public class AgentLogTruncationSkippedEvent : EventBase<AgentLogTruncationSkippedDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is disabled by default. The abnormal and info variants, which use the same
            // skipped details, are enabled instead.
            get { return WindowsEventLogId.AgentLogTruncationSkippedEvent; }
        }
    }
}
