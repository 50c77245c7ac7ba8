namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when log truncation is skipped not due to some normal conditions (repository is not mounted, no snaphot etc)
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationSkippedAbnormalEvent : EventBase<AgentLogTruncationSkippedDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is a Warning because the skip was not caused by a normal condition. It is
            // enabled by default, unlike the generic skipped event.
            get { return WindowsEventLogId.AgentLogTruncationSkippedAbnormalEvent; }
        }
    }
}
