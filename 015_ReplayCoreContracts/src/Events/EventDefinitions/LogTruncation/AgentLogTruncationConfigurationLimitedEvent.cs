namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when agent's log truncation is enabled, but there is no available targets for log truncation (no repositories on remote agent)
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationConfigurationLimitedEvent : EventBase<AgentLogTruncationDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The scope is Agent, so the event is attributed to the agent ids held in the
            // truncation details.
            get { return WindowsEventLogId.AgentLogTruncationConfigurationLimitedEvent; }
        }
    }
}
