namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when agent's log truncation has been forced
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationForcedEvent : EventBase<AgentLogTruncationDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This Informational event is enabled by default, unlike the completed event, which is
            // disabled.
            get { return WindowsEventLogId.AgentLogTruncationForcedEvent; }
        }
    }
}
